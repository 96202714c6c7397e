using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using PriveDex.BusinessLogic;
using PriveDex.Models;
using PriveDex.Presentation;
using Xunit;
using static PriveDex.Tests.OutlookFixture;

namespace PriveDex.Tests
{
    /// <summary>
    /// Against the dial-in stand-in (stubs/DialinApi), which the test command starts.
    /// </summary>
    [Collection("Outlook")]
    public class DialinTests
    {
        private readonly OutlookFixture outlook;

        public DialinTests(OutlookFixture outlook)
        {
            this.outlook = outlook;
        }

        /// <summary>
        /// Any older settings windows are closed first, so name lookups find only the new window's
        /// controls.
        /// </summary>
        private static frmUserSettings OpenSettings()
        {
            CloseAll<frmUserSettings>();
            frmUserSettings form = new frmUserSettings();
            form.Show();
            return form;
        }

        private static void Press(frmUserSettings form, string email)
        {
            Control<TextBox>(form, "txtEmail").Text = email;
            Control<Button>(form, "btnSave").PerformClick();
        }

        [Fact]
        public void SettingsWindowFetchesAndSavesPin()
        {
            SaveSettings(null);
            frmUserSettings form = OpenSettings();
            Press(form, "anna@privedex.example");

            Label status = Control<Label>(form, "lblStatus");
            Assert.Equal("Success! Your PIN is: 481516", status.Text);
            Assert.Equal(Color.Green, status.ForeColor);
            Assert.Equal(ShippedBranding.settingspagesuccess, Control<Label>(form, "lblSuccess").Text);
            UserSettings saved = new CCJsonConfig().RetriveUserSettings();
            Assert.Equal("anna@privedex.example", saved.email);
            Assert.Equal("481516", saved.pin);
            Assert.Equal("Dial in: 020 794 0000, then enter PIN 481516#", saved.contentNational);
            Assert.Equal("Dial in: +31 20 794 0000, then enter PIN 481516#", saved.contentInternational);
            // A newly opened settings window fills the email box from the saved settings.
            Assert.Equal("anna@privedex.example", Control<TextBox>(OpenSettings(), "txtEmail").Text);
        }

        [Fact]
        public void SettingsWindowShowsRedForUnknownOrEmptyEmailAndKeepsSettings()
        {
            SaveSettings("anna@privedex.example");
            string before = File.ReadAllText(Globals.AppDataFilePath + "userSettings.json");
            frmUserSettings form = OpenSettings();
            // An unknown address and an empty one must each give the red message and clear the
            // success text.
            foreach (string email in new[] { "nobody@privedex.example", "" })
            {
                Press(form, email);
                Assert.Equal("Invalid email address, please try again.", Control<Label>(form, "lblStatus").Text);
                Assert.Equal(Color.Red, Control<Label>(form, "lblStatus").ForeColor);
                Assert.Equal("", Control<Label>(form, "lblSuccess").Text);
            }
            Assert.Equal(before, File.ReadAllText(Globals.AppDataFilePath + "userSettings.json"));
        }

        [Fact]
        public void UnknownCountryOrMissingCallTextIsReportedAndKeepsSettings()
        {
            // An unknown country code gets its own message, separate from the generic error below.
            APICallStatus status = new APIManager().GetUserPinAndCallDetails("anna@privedex.example", "XX");
            Assert.Equal("Invalid country, please contact helpdesk.", status.message);
            Assert.Equal(Color.Red, status.labelColor);

            SaveSettings("anna@privedex.example");
            string before = File.ReadAllText(Globals.AppDataFilePath + "userSettings.json");
            // For this address and country the expected answer is the generic error, and the saved
            // settings must stay unchanged.
            status = new APIManager().GetUserPinAndCallDetails("dirk@privedex.example", "DE");
            Assert.Equal("Error! Please contact helpdesk", status.message);
            Assert.Equal(Color.Red, status.labelColor);
            Assert.Equal(before, File.ReadAllText(Globals.AppDataFilePath + "userSettings.json"));
        }

        [Fact]
        public void TimerRefreshesSavedPinInBackgroundOnlyWithSavedEmail()
        {
            // The timer is the add-in's own component. Its protected OnTick is invoked through
            // reflection, so a tick fires at once instead of after the interval.
            System.Windows.Forms.Timer timer = outlook.Component<System.Windows.Forms.Timer>();
            MethodInfo tick = typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance);

            SaveSettings("anna@privedex.example");
            tick.Invoke(timer, new object[] { EventArgs.Empty });
            // WaitFor pumps window messages while it polls the log, so background work that
            // reports back on the UI thread can finish.
            Assert.True(WaitFor(() => Log().Contains("API information retreived successfully by background worker")));
            Assert.Equal("481516", new CCJsonConfig().RetriveUserSettings().pin);
            // After a tick the timer is no longer enabled.
            Assert.False(timer.Enabled);

            SaveSettings(null);
            tick.Invoke(timer, new object[] { EventArgs.Empty });
            Assert.True(WaitFor(() => Log().Contains("no country or email present to call the API")));
            // Without saved settings the tick only logs, and no settings file is created.
            Assert.Null(new CCJsonConfig().RetriveUserSettings());
        }

        [Fact]
        public void RepeatedRequestsToAKeepAliveServerAllGetTheirAnswer()
        {
            // Binding to port 0 picks a free port. The listener is stopped again so that
            // HttpListener can take that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add(url);
            server.Start();
            // The server answers every request with "ok" and a fixed Content-Length of 2, so the
            // connection can stay open for the next request.
            Task.Run(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerResponse response = server.GetContext().Response;
                    response.ContentLength64 = 2;
                    response.OutputStream.Write(Encoding.ASCII.GetBytes("ok"), 0, 2);
                    response.Close();
                }
            });
            try
            {
                // Three requests in a row must each get the full answer, including any request
                // that reuses the kept-alive connection.
                for (int i = 0; i < 3; i++)
                    Assert.Equal("ok", new WebAccess().WebRequestGet(url));
            }
            finally
            {
                // Stopping the listener makes the pending GetContext throw inside the task, which
                // ends its loop. The task is never awaited.
                server.Stop();
            }
        }

        [Fact]
        public void ProxyDetailsFileSendsRequestsThroughTheProxy()
        {
            TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            // The fake proxy accepts one connection, keeps its request line and answers with a
            // fixed 200 response whose Content-Length of 7 matches "proxied".
            Task<string> seen = Task.Run(() =>
            {
                using (TcpClient client = proxy.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    string request = new StreamReader(stream).ReadLine();
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 7\r\nConnection: close\r\n\r\nproxied");
                    stream.Write(answer, 0, answer.Length);
                    return request;
                }
            });
            try
            {
                // LoadGlobals reads this file, so the next request goes to the local proxy. The
                // example host is never resolved, because only the proxy sees it.
                File.WriteAllText(Globals.AppDataFilePath + "proxyDetails.json",
                    "{\"use_proxy\": true, \"proxy_address\": \"http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port + "\"}");
                Globals.LoadGlobals();
                Assert.Equal("proxied", new WebAccess().WebRequestGet("http://dialin.example/text/NL/national"));
                // A proxied request names the full URL in its request line, which shows that the
                // request went through the proxy.
                Assert.Equal("GET http://dialin.example/text/NL/national HTTP/1.1", seen.Result);
            }
            finally
            {
                // The file is removed and the globals reloaded, so later tests connect directly
                // again.
                File.Delete(Globals.AppDataFilePath + "proxyDetails.json");
                Globals.LoadGlobals();
                proxy.Stop();
            }
        }
    }
}
