// Stand-in for Add-in Express's ADXAddinModule: the base class of the add-in module that Office
// loads. It keeps the module's settings and events, and writes or deletes the Office add-in key
// on registration. The Outlook stand-in (stubs/OutlookHost) connects it and raises its events.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);

    public enum ADXOfficeHostApp
    {
        ohaOutlook
    }

    public class ADXAddinModule : Component
    {
        public const string AddinsKey = @"Software\Microsoft\Office\Outlook\Addins\";

        public ADXAddinModule()
        {
            CurrentInstance = this;
        }

        public static ADXAddinModule CurrentInstance { get; private set; }

        public object HostApplication { get; private set; }
        public string AddinName { get; set; }
        public bool RegisterForAllUsers { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;

        public virtual IContainer GetContainer()
        {
            return null;
        }

        public virtual void UninstallControls()
        {
        }

        /// <summary>
        /// Called by the host when it loads the add-in: the host's application object is handed
        /// over, then AddinInitialize is raised.
        /// </summary>
        public void OnConnection(object application)
        {
            HostApplication = application;
            AddinInitialize?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called by the host once it has finished starting.
        /// </summary>
        public void OnStartupComplete()
        {
            AddinStartupComplete?.Invoke(this, EventArgs.Empty);
        }

        public static void ADXRegister(Type t)
        {
            using (ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(t))
            using (RegistryKey key = Hive(module).CreateSubKey(AddinsKey + Marshal.GenerateProgIdForType(t)))
            {
                key.SetValue("FriendlyName", module.AddinName);
                key.SetValue("LoadBehavior", 3);
                key.SetValue("Path", new Uri(t.Assembly.CodeBase).LocalPath);
            }
        }

        public static void ADXUnregister(Type t)
        {
            using (ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(t))
            {
                Hive(module).DeleteSubKeyTree(AddinsKey + Marshal.GenerateProgIdForType(t), false);
            }
        }

        private static RegistryKey Hive(ADXAddinModule module)
        {
            return module.RegisterForAllUsers ? Registry.LocalMachine : Registry.CurrentUser;
        }
    }
}
