using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using OutlookHost;
using PriveDex.BusinessLogic;
using PriveDex.Presentation;
using Xunit;
using static PriveDex.Tests.OutlookFixture;

namespace PriveDex.Tests
{
    /// <summary>
    /// The collection makes xUnit run these tests one after another against the single
    /// OutlookFixture, whose add-in, forms and files they all change.
    /// </summary>
    [Collection("Outlook")]
    public class AddinTests
    {
        private readonly OutlookFixture outlook;

        public AddinTests(OutlookFixture outlook)
        {
            this.outlook = outlook;
        }

        [Fact]
        public void StartPutsBrandingOnControlsLoadsUserAndOpensSettings()
        {
            Models.Branding branding = ShippedBranding;
            // The explorer ribbon is expected to hold exactly one group: a label made of the tab
            // caption "PriveDex" and the product name, then the invite menu and the settings menu.
            ToolStripItem[] ribbon = outlook.Explorer.ExplorerRibbon.Items.Cast<ToolStripItem>().ToArray();
            Assert.Equal(new[] { "PriveDex: " + branding.productnametext, branding.invitetext, branding.settingstext }, ribbon.Select(i => i.Text));
            Assert.Equal(new[] { branding.nationalcalltext, branding.internationalcalltext },
                ((ToolStripMenuItem)ribbon[1]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(new[] { branding.settingstext, branding.abouttext },
                ((ToolStripMenuItem)ribbon[2]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            // The command bar uses the 2007 captions for the two calls, followed by settings and
            // about, in this order.
            ADXOlExplorerCommandBar bar = outlook.Component<ADXOlExplorerCommandBar>();
            Assert.Equal(branding.productnametext, bar.CommandBarName);
            Assert.Equal(new[] { branding.nationalcalltext2007, branding.internationalcalltext2007, branding.settingstext, branding.abouttext },
                bar.Controls.Cast<ADXCommandBarButton>().Select(b => b.Caption));

            Assert.True(outlook.SettingsOpenedAtStart);
            // The current user comes from the machine's user name, and the email is formed as
            // user@machine.
            Assert.Equal(Environment.UserName, Globals.OLCurrentUser);
            Assert.Equal(Environment.UserName + "@" + Environment.MachineName, Globals.OLCurrentUserEmail);
            outlook.Application.Exchange = true;
            Globals.LoadCurrentUser();
            outlook.Application.Exchange = false;
            Assert.Equal(Environment.UserName + "@" + Environment.MachineName, Globals.OLCurrentUserEmail);
            Assert.True(outlook.TimerStartedAtStart);
            // Because the bar is not used for the ribbon, ExplorerForm adds no items for it, so
            // its command-bar strip stays hidden.
            Assert.False(bar.UseForRibbon);
            Assert.False(outlook.Explorer.CommandBar.Visible);
        }

        [Fact]
        public void NewCallFromExplorerAddsMeetingOrOpensSettingsWithoutEmail()
        {
            SaveSettings("anna@privedex.example");
            // The calendar is shared across tests, so only appointments added after this count
            // belong to this test.
            int before = outlook.Application.Calendar.Count;
            Click(outlook.Explorer.ExplorerRibbon, ShippedBranding.invitetext, ShippedBranding.nationalcalltext);
            outlook.CommandBarButton(ShippedBranding.internationalcalltext2007).DoClick();

            Appointment[] added = outlook.Application.Calendar.Skip(before).ToArray();
            // Each call puts its saved text followed by a newline into the body: "National 1" from
            // the ribbon and "International 1" from the command bar.
            Assert.Equal(new[] { "National 1" + Environment.NewLine, "International 1" + Environment.NewLine }, added.Select(a => a.Body));
            Assert.All(added, a => Assert.Equal(ShippedBranding.emailtitle, a.Subject));
            Assert.All(added, a => Assert.Equal(OlMeetingStatus.olMeeting, a.MeetingStatus));
            Assert.All(added, a => Assert.Contains(System.Windows.Forms.Application.OpenForms.OfType<InspectorForm>(), i => i.Item == a));
            CloseAll<InspectorForm>();

            SaveSettings(null);
            // The settings window is closed first, so the next assertion can only see a window
            // that the click opened.
            CloseAll<frmUserSettings>();
            Click(outlook.Explorer.ExplorerRibbon, ShippedBranding.invitetext, ShippedBranding.nationalcalltext);
            Assert.NotNull(Form<frmUserSettings>("frmUserSettings"));
            // Without a saved email the click opens settings and adds nothing, so the count stays
            // at the two meetings added above.
            Assert.Equal(before + 2, outlook.Application.Calendar.Count);
        }

        [Fact]
        public void InspectorButtonsPutTextAboveBodyAndLogWithoutInspector()
        {
            SaveSettings("anna@privedex.example");
            Click(outlook.Explorer.Home, "New Appointment");
            // Last() takes the newest inspector, which is the one that New Appointment just
            // opened.
            InspectorForm appointment = System.Windows.Forms.Application.OpenForms.OfType<InspectorForm>().Last();
            appointment.Item.Body = "Agenda";
            Click(appointment.InspectorRibbon, ShippedBranding.nationalcalltext2007);
            Click(appointment.InspectorRibbon, ShippedBranding.nationalcalltext2007);
            Assert.Equal(ShippedBranding.emailtitle, appointment.Item.Subject);
            // Each click puts its text and a newline above the existing body, so two clicks stack
            // "National 1" twice above "Agenda".
            Assert.Equal("National 1" + Environment.NewLine + "National 1" + Environment.NewLine + "Agenda", appointment.Item.Body);
            // The ribbon's after-callback is ShowItem, so the body box shows the item's new text
            // without any other refresh.
            Assert.Equal(appointment.Item.Body, Control<TextBox>(appointment, "body").Text);

            Click(outlook.Explorer.Home, "New Email");
            InspectorForm mail = System.Windows.Forms.Application.OpenForms.OfType<InspectorForm>().Last();
            ((Mail)mail.Item).HTMLBody = "<html><body><p>Hello <b>team</b></p></body></html>";
            Click(mail.InspectorRibbon, ShippedBranding.internationalcalltext2007);
            Assert.Equal(ShippedBranding.emailtitle, mail.Item.Subject);
            // For an HTML mail the text goes right after the body tag, followed by a br tag, ahead
            // of the existing markup.
            Assert.Equal("<html><body>International 1<br><p>Hello <b>team</b></p></body></html>", ((Mail)mail.Item).HTMLBody);
            ((Mail)mail.Item).BodyFormat = OlBodyFormat.olFormatPlain;
            mail.Item.Body = "Hello team";
            Click(mail.InspectorRibbon, ShippedBranding.nationalcalltext2007);
            // In plain format the same call text is added as plain text with a newline, not as
            // markup.
            Assert.Equal("National 1" + Environment.NewLine + "Hello team", mail.Item.Body);

            CloseAll<InspectorForm>();
            // No inspector is open now, so the button is reached through the add-in's components.
            // The click must log the error rather than throw.
            outlook.Component<ADXRibbonButton>(b => b.Caption == ShippedBranding.nationalcalltext2007).DoClick(null, false);
            Assert.Contains("Error in AddNewNationalCall()", Log());
        }

        [Fact]
        public void SettingsAndAboutOpenOnceFromRibbonAndCommandBar()
        {
            CloseAll<frmUserSettings>();
            CloseAll<frmAbout>();
            // Settings and About are each clicked twice, once from the ribbon and once from the
            // command bar, yet only one window of each may be open afterwards.
            Click(outlook.Explorer.ExplorerRibbon, ShippedBranding.settingstext, ShippedBranding.settingstext);
            outlook.CommandBarButton(ShippedBranding.settingstext).DoClick();
            Click(outlook.Explorer.ExplorerRibbon, ShippedBranding.settingstext, ShippedBranding.abouttext);
            outlook.CommandBarButton(ShippedBranding.abouttext).DoClick();
            Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<frmUserSettings>());
            frmAbout about = System.Windows.Forms.Application.OpenForms.OfType<frmAbout>().Single();

            Assert.Equal(ShippedBranding.abouttext, about.Text);
            Assert.Equal("Version : " + typeof(AddinModule).Assembly.GetName().Version, Control<Label>(about, "lblversion").Text);
            Assert.Equal(ShippedBranding.aboutpagetext, Control<Label>(about, "lblAboutUsDesc").Text);
            Assert.Equal(ShippedBranding.aboutpagecontacts, Control<Label>(about, "lblContactUsDesc").Text);
            Assert.Equal(ShippedBranding.aboutpagesupportemail, LinkTarget(Control<LinkLabel>(about, "llSupEmail")));
            Assert.Equal(ShippedBranding.aboutpagesupportwebsite, LinkTarget(Control<LinkLabel>(about, "llSupAddress")));
        }

        private static object LinkTarget(LinkLabel label)
        {
            // Each link's LinkData is read as another LinkLabel.Link, and that inner link's
            // LinkData is the target. Single requires exactly one link to carry one.
            return label.Links.Cast<LinkLabel.Link>().Select(l => (l.LinkData as LinkLabel.Link)?.LinkData).Single(d => d != null);
        }

        [Fact]
        public void RegisterMakesTheStandInLoadTheAddinAndUnregisterStopsIt()
        {
            // The add-in assembly is expected next to the test assembly. Registering it must list
            // it under the module's type name, in any letter case, with this path.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PriveDex.dll");
            Program.Main(new[] { "/register", path });
            Assert.Contains(Program.Registered(), a => a.Key.Equals("PriveDex.AddinModule", StringComparison.OrdinalIgnoreCase) && a.Value == path);
            Program.Main(new[] { "/unregister", path });
            Assert.DoesNotContain(Program.Registered(), a => a.Key.Equals("PriveDex.AddinModule", StringComparison.OrdinalIgnoreCase));
        }
    }
}
