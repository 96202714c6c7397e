using System;
using System.IO;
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
            JObject shipped = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "branding.json")));
            Branding branding = new CCJsonConfig().Retriveconfigdata();
            foreach (JProperty field in shipped.Properties())
                Assert.Equal((string)field.Value, (string)typeof(Branding).GetProperty(field.Name).GetValue(branding));
            Assert.Equal(20, shipped.Count);
        }

        [Fact]
        public void UserSettingsRoundTripAndAreNullWithoutFile()
        {
            SaveSettings(null);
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
            Assert.False(File.Exists(Path.Combine(Globals.AppDataFilePath, "Logs", OldLog)));
            Assert.True(File.Exists(Path.Combine(Globals.AppDataFilePath, "Logs", RecentLog)));
        }
    }
}
