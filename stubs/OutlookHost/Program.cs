// Stand-in for Outlook and for the part of Add-in Express that registers and loads add-ins. It is
// not Outlook: it registers an add-in as regasm does, loads the registered ones into its own
// explorer window, and hands them the few Outlook objects that they call.
//   OutlookHost.exe /register <dll>     calls the assembly's [ComRegisterFunction] methods
//   OutlookHost.exe /unregister <dll>   calls its [ComUnregisterFunction] methods
//   OutlookHost.exe                     starts with the registered add-ins loaded
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using AddinExpress.MSO;
using Microsoft.Win32;

namespace OutlookHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "/register")
                Register(Load(args[1]), typeof(ComRegisterFunctionAttribute));
            else if (args.Length == 2 && args[0] == "/unregister")
                Register(Load(args[1]), typeof(ComUnregisterFunctionAttribute));
            else
            {
                OutlookApplication application = new OutlookApplication(ConfigurationManager.AppSettings["Version"] ?? "16.0");
                foreach (KeyValuePair<string, string> addin in Registered())
                    Connect(Load(addin.Value).GetTypes().First(t => string.Equals(Marshal.GenerateProgIdForType(t), addin.Key, StringComparison.OrdinalIgnoreCase)), application);
                System.Windows.Forms.Application.Run(new ExplorerForm(application));
            }
        }

        /// <summary>
        /// Loads an add-in's assembly; what it needs is looked up in its folder, as the add-in
        /// loader does.
        /// </summary>
        private static Assembly Load(string path)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string dependency = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(dependency) ? Assembly.LoadFrom(dependency) : null;
            };
            return Assembly.LoadFrom(path);
        }

        private static void Register(Assembly assembly, Type attribute)
        {
            foreach (Type type in assembly.GetTypes().Where(t => t.IsClass && t.IsPublic))
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy))
                    if (method.IsDefined(attribute))
                        method.Invoke(null, new object[] { type });
        }

        /// <summary>
        /// The ProgId and assembly path of each add-in registered to load at start.
        /// </summary>
        public static List<KeyValuePair<string, string>> Registered()
        {
            List<KeyValuePair<string, string>> addins = new List<KeyValuePair<string, string>>();
            foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
                using (RegistryKey keys = hive.OpenSubKey(ADXAddinModule.AddinsKey))
                    foreach (string progId in keys?.GetSubKeyNames() ?? new string[0])
                        using (RegistryKey key = keys.OpenSubKey(progId))
                            if (key.GetValue("LoadBehavior") as int? == 3)
                                addins.Add(new KeyValuePair<string, string>(progId, (string)key.GetValue("Path")));
            return addins;
        }

        /// <summary>
        /// Creates the add-in's module, hands it the application, and raises AddinInitialize and
        /// then AddinStartupComplete.
        /// </summary>
        public static ADXAddinModule Connect(Type type, OutlookApplication application)
        {
            ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(type);
            application.Addins.Add(module);
            module.OnConnection(Com.Wrap<Microsoft.Office.Interop.Outlook.Application>(application));
            module.OnStartupComplete();
            return module;
        }
    }
}
