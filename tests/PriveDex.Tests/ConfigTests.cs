/*
 * Tests of the add-in's JSON configuration and trace: the shipped branding file, the user settings
 * file and the daily log files inside the temporary config folder set up by OutlookFixture.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PriveDex.BusinessLogic;
using PriveDex.Models;
using Xunit;
using static PriveDex.Tests.OutlookFixture;

namespace PriveDex.Tests
{
    [Collection("Outlook")]
    public class ConfigTests
    {
        public ConfigTests(OutlookFixture outlook)
        {
        }

        [Fact]
        public void RetriveconfigdataReadsTheShippedBranding()
        {
            // Every field of branding.json must equal the Branding property of the same name. A
            // field with no such property makes GetProperty return null, and the test fails.
            JObject shipped = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "branding.json")));
            Branding branding = new CCJsonConfig().Retriveconfigdata();
            foreach (JProperty field in shipped.Properties())
                Assert.Equal((string)field.Value, (string)typeof(Branding).GetProperty(field.Name).GetValue(branding));
            // Pinning the field count makes the test fail when fields are added to or removed from
            // the shipped file.
            Assert.Equal(20, shipped.Count);
        }

        [Fact]
        public void UserSettingsRoundTripAndAreNullWithoutFile()
        {
            SaveSettings(null);
            // With the settings file deleted, reading settings gives null instead of an empty
            // object.
            Assert.Null(new CCJsonConfig().RetriveUserSettings());

            new CCJsonConfig().SaveUserSettings(new UserSettings { email = "a@b.example", pin = "42", contentNational = "N {x}", contentInternational = "I" });
            UserSettings read = new CCJsonConfig().RetriveUserSettings();
            Assert.Equal(new[] { "a@b.example", "42", "N {x}", "I" }, new[] { read.email, read.pin, read.contentNational, read.contentInternational });
        }

        [Fact]
        public void TraceWritesTodaysLogAndClearsLogsOlderThan30Days()
        {
            Assert.StartsWith(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), Globals.AppDataFilePath);
            Assert.Contains("Branding file found", Log());
            // The fixture wrote a 40-day-old log and a 10-day-old log before the add-in loaded, so
            // loading is expected to remove only the first.
            Assert.False(File.Exists(Path.Combine(Globals.AppDataFilePath, "Logs", OldLog)));
            Assert.True(File.Exists(Path.Combine(Globals.AppDataFilePath, "Logs", RecentLog)));

            // Without a listener, as when the trace could not be set up, a message shows no box.
            FieldInfo listener = typeof(Debug).GetField("myListener", BindingFlags.NonPublic | BindingFlags.Static);
            object traceListener = listener.GetValue(null);
            int boxes = 0;
            // A modal message box runs its own message loop, so this Windows Forms timer ticks
            // inside it, closes the box and counts it. If no box appears, the call simply returns
            // and the count stays 0.
            Timer closer = new Timer { Interval = 200 };
            closer.Tick += (sender, e) =>
            {
                // The box is found by the class name that the Windows Forms implementation in use
                // gives its message-box form.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    boxes++;
                    box.Close();
                }
            };
            closer.Start();
            listener.SetValue(null, null);
            Debug.DebugMessage(3, "Detail");
            // The listener is put back at once, because the trace can be set up only once per
            // process and later tests read the log.
            listener.SetValue(null, traceListener);
            closer.Stop();
            Assert.Equal(0, boxes);
        }
    }
}
