// Part of the Outlook stand-in: the Outlook objects that the add-in calls. Each member that gives
// an Outlook object gives it as a COM object (see Com.cs).
using System;
using System.Collections.Generic;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    public class OutlookApplication : Application
    {
        private readonly List<InspectorForm> inspectors = new List<InspectorForm>();
        private readonly OutlookNameSpace nameSpace;

        public OutlookApplication(string version)
        {
            Version = version;
            nameSpace = new OutlookNameSpace(this);
        }

        public string Version { get; }
        public List<ADXAddinModule> Addins { get; } = new List<ADXAddinModule>();
        public List<Appointment> Calendar { get; } = new List<Appointment>();

        public NameSpace GetNamespace(string Type)
        {
            return Com.Wrap<NameSpace>(nameSpace);
        }

        /// <summary>
        /// The open inspector that was activated last, or null when none is open.
        /// </summary>
        public Inspector ActiveInspector()
        {
            return inspectors.Count == 0 ? null : Com.Wrap<Inspector>(inspectors[inspectors.Count - 1]);
        }

        internal void Activate(InspectorForm inspector)
        {
            inspectors.Remove(inspector);
            inspectors.Add(inspector);
        }

        internal void Close(InspectorForm inspector)
        {
            inspectors.Remove(inspector);
        }
    }

    public class OutlookNameSpace : NameSpace, MAPIFolder, Items
    {
        private readonly OutlookApplication application;

        public OutlookNameSpace(OutlookApplication application)
        {
            this.application = application;
        }

        /// <summary>
        /// This machine's user, with an address at this machine.
        /// </summary>
        public Recipient CurrentUser
        {
            get { return Com.Wrap<Recipient>(new OutlookUser()); }
        }

        /// <summary>
        /// The calendar is the only default folder there is.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            return Com.Wrap<MAPIFolder>(this);
        }

        public Items Items
        {
            get { return Com.Wrap<Items>(this); }
        }

        /// <summary>
        /// Adds a new appointment to the calendar.
        /// </summary>
        public object Add(object Type)
        {
            Appointment appointment = new Appointment(application);
            application.Calendar.Add(appointment);
            return Com.Wrap<AppointmentItem>(appointment);
        }
    }

    public class OutlookUser : Recipient, AddressEntry
    {
        public string Name
        {
            get { return Environment.UserName; }
        }

        public string Address
        {
            get { return Environment.UserName + "@" + Environment.MachineName; }
        }

        public AddressEntry AddressEntry
        {
            get { return Com.Wrap<AddressEntry>(this); }
        }
    }

    public abstract class OutlookItem
    {
        private readonly OutlookApplication application;

        protected OutlookItem(OutlookApplication application)
        {
            this.application = application;
        }

        public string Subject { get; set; } = "";
        public string Body { get; set; } = "";

        protected abstract ADXRibbons Ribbon { get; }

        /// <summary>
        /// Opens an inspector window for the item.
        /// </summary>
        public void Display(object Modal)
        {
            new InspectorForm(application, this, Ribbon).Show();
        }
    }

    public class Appointment : OutlookItem, AppointmentItem
    {
        public Appointment(OutlookApplication application) : base(application)
        {
        }

        public OlMeetingStatus MeetingStatus { get; set; }

        protected override ADXRibbons Ribbon
        {
            get { return ADXRibbons.msrOutlookAppointment; }
        }
    }

    public class Mail : OutlookItem, MailItem
    {
        public Mail(OutlookApplication application) : base(application)
        {
        }

        protected override ADXRibbons Ribbon
        {
            get { return ADXRibbons.msrOutlookMailCompose; }
        }
    }
}
