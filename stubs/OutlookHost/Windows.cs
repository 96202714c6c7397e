// Part of the Outlook stand-in: its explorer and inspector windows, with the ribbons and the
// command bar built from the loaded add-ins' controls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    public static class Ribbon
    {
        /// <summary>
        /// The tabs, groups, menus and buttons of the add-ins that belong to the given ribbon,
        /// with their current captions. A click raises the button's OnClick, then calls after.
        /// </summary>
        public static MenuStrip Build(IEnumerable<ADXAddinModule> addins, ADXRibbons ribbon, Action after)
        {
            MenuStrip strip = new MenuStrip { Dock = DockStyle.Top };
            // Every tab and group for this ribbon is flattened into one menu strip, with a label
            // naming the tab and group followed by that group's controls, unlike Office, which
            // shows each tab as a page of its own with its groups side by side.
            foreach (ADXRibbonTab tab in addins.SelectMany(a => a.GetContainer().Components.OfType<ADXRibbonTab>()).Where(t => t.Ribbons.HasFlag(ribbon)))
                foreach (ADXRibbonGroup group in tab.Controls.OfType<ADXRibbonGroup>().Where(g => g.Ribbons.HasFlag(ribbon)))
                {
                    strip.Items.Add(new ToolStripLabel(tab.Caption + ": " + group.Caption));
                    strip.Items.AddRange(Items(group.Controls, ribbon, after));
                }
            return strip;
        }

        private static ToolStripItem[] Items(IEnumerable<System.ComponentModel.Component> controls, ADXRibbons ribbon, Action after)
        {
            return controls.OfType<ADXRibbonControl>().Where(c => c.Ribbons.HasFlag(ribbon)).Select(control =>
            {
                ToolStripMenuItem item = new ToolStripMenuItem(control.Caption);
                if (control is ADXRibbonButton button)
                    item.Click += (sender, e) => { button.DoClick(null, false); after(); };
                else
                    item.DropDownItems.AddRange(Items(control.Controls, ribbon, after));
                return (ToolStripItem)item;
            }).ToArray();
        }
    }

    public class ExplorerForm : Form
    {
        private readonly OutlookApplication application;

        public ExplorerForm(OutlookApplication application)
        {
            this.application = application;
            Text = "Outlook stand-in " + application.Version + " - Calendar";
            Width = 700;
            Height = 400;

            Calendar = new ListBox { Dock = DockStyle.Fill };
            Controls.Add(Calendar);

            CommandBar = new ToolStrip { Dock = DockStyle.Top };
            foreach (ADXOlExplorerCommandBar bar in application.Addins.SelectMany(a => a.GetContainer().Components.OfType<ADXOlExplorerCommandBar>()).Where(b => b.UseForRibbon))
            {
                CommandBar.Items.Add(new ToolStripLabel(bar.CommandBarName));
                foreach (ADXCommandBarButton button in bar.Controls.OfType<ADXCommandBarButton>())
                    CommandBar.Items.Add(new ToolStripButton(button.Caption, null, (sender, e) => { button.DoClick(); ShowCalendar(); }));
            }
            CommandBar.Visible = CommandBar.Items.Count > 0;
            Controls.Add(CommandBar);

            ExplorerRibbon = Ribbon.Build(application.Addins, ADXRibbons.msrOutlookExplorer, ShowCalendar);
            Controls.Add(ExplorerRibbon);

            Home = new ToolStrip { Dock = DockStyle.Top };
            Home.Items.Add(new ToolStripButton("New Appointment", null, (sender, e) => new Appointment(application).Display(false)));
            Home.Items.Add(new ToolStripButton("New Email", null, (sender, e) => new Mail(application).Display(false)));
            Controls.Add(Home);
        }

        public ListBox Calendar { get; }
        public ToolStrip CommandBar { get; }
        public MenuStrip ExplorerRibbon { get; }
        public ToolStrip Home { get; }

        private void ShowCalendar()
        {
            // The calendar list is filled only here, after a click on an add-in button, so it
            // starts empty and does not follow other changes to the calendar, unlike Outlook's
            // calendar view.
            Calendar.Items.Clear();
            foreach (Appointment appointment in application.Calendar)
                Calendar.Items.Add(appointment.MeetingStatus + ": " + appointment.Subject);
        }
    }

    public class InspectorForm : Form, Inspector
    {
        /// <summary>
        /// The inspector edits only subject and body, as plain text boxes, unlike Outlook's
        /// inspector, which also shows recipients, times and formatted text.
        /// </summary>
        private readonly TextBox subject = new TextBox { Name = "subject", Dock = DockStyle.Top };
        private readonly TextBox body = new TextBox { Name = "body", Dock = DockStyle.Fill, Multiline = true };

        public InspectorForm(OutlookApplication application, OutlookItem item, ADXRibbons ribbon)
        {
            Item = item;
            Text = (item is Mail ? "Message" : "Appointment") + " - Outlook stand-in";
            Width = 600;
            Height = 400;

            subject.TextChanged += (sender, e) => item.Subject = subject.Text;
            body.TextChanged += (sender, e) => item.Content = body.Text;
            Controls.Add(body);
            Controls.Add(subject);
            InspectorRibbon = Ribbon.Build(application.Addins, ribbon, ShowItem);
            Controls.Add(InspectorRibbon);
            ShowItem();

            Activated += (sender, e) => application.Activate(this);
            FormClosed += (sender, e) => application.Close(this);
            application.Activate(this);
        }

        public OutlookItem Item { get; }
        public MenuStrip InspectorRibbon { get; }

        public object CurrentItem
        {
            get { return Com.Wrap(Item, Item is Mail ? typeof(MailItem) : typeof(AppointmentItem)); }
        }

        private void ShowItem()
        {
            subject.Text = Item.Subject;
            body.Text = Item.Content;
        }
    }
}
