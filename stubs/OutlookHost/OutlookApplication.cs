// Part of the Outlook stand-in: the Outlook objects that the add-in calls. Each member that gives
// an Outlook object gives it as a COM object (see Com.cs).
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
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
        /// <summary>
        /// Whether the user's account is an Exchange account, whose address is an X.500 one.
        /// </summary>
        public bool Exchange { get; set; }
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
            get { return Com.Wrap<Recipient>(new OutlookUser(application.Exchange)); }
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

    public class OutlookUser : Recipient, AddressEntry, ExchangeUser
    {
        private readonly bool exchange;

        public OutlookUser(bool exchange)
        {
            this.exchange = exchange;
        }

        public string Name
        {
            get { return Environment.UserName; }
        }

        public string Address
        {
            get { return exchange ? "/o=PriveDex/ou=Exchange Administrative Group/cn=Recipients/cn=" + Environment.UserName : PrimarySmtpAddress; }
        }

        public string PrimarySmtpAddress
        {
            get { return Environment.UserName + "@" + Environment.MachineName; }
        }

        /// <summary>
        /// Null for an account that is not an Exchange one, as in Outlook.
        /// </summary>
        public ExchangeUser GetExchangeUser()
        {
            return exchange ? Com.Wrap<ExchangeUser>(this) : null;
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
        public virtual string Body { get; set; } = "";

        /// <summary>
        /// What the inspector's body box shows and edits.
        /// </summary>
        public virtual string Content
        {
            get { return Body; }
            set { Body = value; }
        }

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

    /// <summary>
    /// A new mail is an HTML one, as in Outlook; its body box edits its HTML.
    /// </summary>
    public class Mail : OutlookItem, MailItem
    {
        public Mail(OutlookApplication application) : base(application)
        {
        }

        public OlBodyFormat BodyFormat { get; set; } = OlBodyFormat.olFormatHTML;
        public string HTMLBody { get; set; } = "<html><body></body></html>";

        /// <summary>
        /// The text of an HTML mail. A text set on it becomes its HTML, as in Outlook, and its
        /// formatting is lost.
        /// </summary>
        public override string Body
        {
            get { return BodyFormat == OlBodyFormat.olFormatHTML ? WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(HTMLBody, "<br>|</p>", Environment.NewLine), "<[^>]*>", "")) : base.Body; }
            set
            {
                base.Body = value;
                HTMLBody = "<html><body>" + WebUtility.HtmlEncode(value).Replace(Environment.NewLine, "<br>") + "</body></html>";
            }
        }

        public override string Content
        {
            get { return BodyFormat == OlBodyFormat.olFormatHTML ? HTMLBody : Body; }
            set
            {
                if (BodyFormat == OlBodyFormat.olFormatHTML)
                    HTMLBody = value;
                else
                    Body = value;
            }
        }

        protected override ADXRibbons Ribbon
        {
            get { return ADXRibbons.msrOutlookMailCompose; }
        }
    }
}
