using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.MSO;
using OutlookHost;
using PriveDex;
using PriveDex.BusinessLogic;
using PriveDex.Models;
using Xunit;

namespace PriveDex.Tests
{
    /// <summary>
    /// One add-in per test process, loaded by the Outlook stand-in as it loads it at start: the
    /// trace can be set up only once per process.
    /// </summary>
    public class OutlookFixture
    {
        /// <summary>
        /// One log is 40 days old, past the 30-day cleanup, and one is 10 days old, within it. Both
        /// use the dd-MM-yy name pattern that Log() also uses.
        /// </summary>
        public static readonly string OldLog = "PriveDexAddinOLLog (" + DateTime.Now.AddDays(-40).ToString("dd-MM-yy") + ").txt";
        public static readonly string RecentLog = "PriveDexAddinOLLog (" + DateTime.Now.AddDays(-10).ToString("dd-MM-yy") + ").txt";

        public OutlookFixture()
        {
            // This is read before XDG_CONFIG_HOME changes, so it still names the user's real
            // config folder.
            string config = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string home = Path.Combine(Path.GetTempPath(), "privedex-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Directory.CreateDirectory(Path.Combine(home, "PriveDex", "Logs"));
            // Mono keeps the user's trusted certificates, the dial-in stand-in's CA among them, there too.
            System.Diagnostics.Process.Start("ln", "-s " + Path.Combine(config, ".mono") + " " + home).WaitForExit();
            // The logs must exist before the add-in loads, because ConfigTests expects the load to
            // have cleared the old one.
            File.WriteAllText(Path.Combine(home, "PriveDex", "Logs", OldLog), "");
            File.WriteAllText(Path.Combine(home, "PriveDex", "Logs", RecentLog), "");

            Application = new OutlookApplication("16.0");
            Module = (AddinModule)Program.Connect(typeof(AddinModule), Application);
            // These are captured right after the load, because later tests close the settings
            // window and a tick leaves the timer disabled.
            SettingsOpenedAtStart = Form<Form>("frmUserSettings") != null;
            TimerStartedAtStart = Component<System.Windows.Forms.Timer>().Enabled;
            // The explorer is built after Connect, because its ribbon and command bar are built
            // from the add-ins the application has loaded when the form is created.
            Explorer = new ExplorerForm(Application);
            Explorer.Show();
        }

        public OutlookApplication Application { get; }
        public AddinModule Module { get; }
        public ExplorerForm Explorer { get; }
        public bool SettingsOpenedAtStart { get; }
        public bool TimerStartedAtStart { get; }

        public T Component<T>(Func<T, bool> match = null)
        {
            // First throws when nothing matches. Without a match, the first component of type T is
            // returned.
            return Module.GetContainer().Components.OfType<T>().First(match ?? (c => true));
        }

        public ADXCommandBarButton CommandBarButton(string caption)
        {
            return Component<ADXCommandBarButton>(b => b.Caption == caption);
        }

        internal static Branding ShippedBranding
        {
            get { return new CCJsonConfig().Retriveconfigdata(); }
        }

        public static void SaveSettings(string email)
        {
            // Reloading the globals first sets AppDataFilePath. The fixed texts "National 1" and
            // "International 1" are what the tests expect to find in item bodies.
            Globals.LoadGlobals();
            if (email == null)
                File.Delete(Globals.AppDataFilePath + "userSettings.json");
            else
                new CCJsonConfig().SaveUserSettings(new UserSettings { email = email, pin = "1", contentNational = "National 1", contentInternational = "International 1" });
        }

        public static string Log()
        {
            string path = Path.Combine(Globals.AppDataFilePath, "Logs", "PriveDexAddinOLLog (" + DateTime.Now.ToString("dd-MM-yy") + ").txt");
            // FileShare.ReadWrite lets this read the log while the add-in's trace still holds it
            // open for writing.
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        public static T Form<T>(string name) where T : Form
        {
            // The result is null when no open form has this name or when that form is not a T.
            return System.Windows.Forms.Application.OpenForms[name] as T;
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            // The search includes nested controls, and the name must match exactly one of them.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void CloseAll<T>() where T : Form
        {
            // ToList copies the forms first, because closing a form removes it from OpenForms
            // during the loop.
            foreach (T form in System.Windows.Forms.Application.OpenForms.OfType<T>().ToList())
                form.Close();
        }

        /// <summary>
        /// Clicks the ribbon item at the given caption path, as a user does.
        /// </summary>
        public static void Click(ToolStrip strip, params string[] captions)
        {
            // Each caption must match exactly one item at its level, and the next caption is
            // looked up in that item's drop-down. For example, invitetext then nationalcalltext
            // finds the invite menu and then the national call item inside it. Only the last item
            // is clicked, and at least one caption is needed.
            ToolStripItemCollection items = strip.Items;
            ToolStripItem item = null;
            foreach (string caption in captions)
            {
                item = items.Cast<ToolStripItem>().Single(i => i.Text == caption);
                items = (item as ToolStripMenuItem)?.DropDownItems;
            }
            item.PerformClick();
        }

        /// <summary>
        /// Pumps window messages until the condition holds, for at most 30 seconds.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            // The loop allows 300 steps of 100 ms, which is 30 seconds. The condition is checked
            // once more after the last step.
            for (int i = 0; i < 300 && !condition(); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(100);
            }
            return condition();
        }
    }

    /// <summary>
    /// This binds the fixture to the collection name that the test classes give in their Collection
    /// attribute.
    /// </summary>
    [CollectionDefinition("Outlook")]
    public class OutlookCollection : ICollectionFixture<OutlookFixture>
    {
    }
}
