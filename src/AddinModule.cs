/*
 * Connects the add-in's ribbon and command-bar controls to the call-invitation logic. On
 * initialise it applies captions from the branding config, and it opens the settings form if no
 * user email is stored. On startup it stores Outlook objects in Globals and starts a timer whose
 * tick runs an API fetch on a background worker. From the explorer, the new-call buttons create a
 * call through CallManager. In an open appointment or mail, they write the call subject and the
 * stored content text into the item. User settings are read through helpers that reload Globals
 * and build a new CCJsonConfig on each call, returning an empty string on null settings or errors.
 */
using AddinExpress.MSO;
using System.Runtime.InteropServices;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Office.Interop.Outlook;

using PriveDex.BusinessLogic;
using ObdaLor.Business_Logic;
using PriveDex.Models;
using PriveDex.Presentation;
using Application = System.Windows.Forms.Application;
using Exception = System.Exception;

namespace PriveDex
{
    [ProgId("PriveDex.AddinModule")]
    [Guid("EA8C5626-7A29-48C5-891A-12106D386DC5")]
    public partial class AddinModule : ADXAddinModule
    {
        public AddinModule()
        {
            // Visual styles are enabled before the designer builds the controls, so the add-in's
            // WinForms windows are drawn with the system theme.
            Application.EnableVisualStyles();
            InitializeComponent();
        }
      

        // required when Ribbon Designer is used
        public override IContainer GetContainer()
        {
            // Creates the container on demand so the ribbon designer always gets a non-null
            // IContainer, even if this runs before InitializeComponent has set components.
            if (components == null)
                components = new Container();
            return components;
        }

        /// <summary>
        /// Called when the assembly is registered for COM; registering the add-in with Office is
        /// left to ADXRegister.
        /// </summary>
        [ComRegisterFunction()]
        public static void AddinRegister(Type t)
        {
            ADXAddinModule.ADXRegister(t);
        }

        /// <summary>
        /// Counterpart called on COM unregistration, delegating to ADXUnregister.
        /// </summary>
        [ComUnregisterFunction()]
        public static void AddinUnregister(Type t)
        {
            ADXAddinModule.ADXUnregister(t);
        }

        // required when Ribbon Designer is used
        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        /// <summary>
        /// Returns the running module as this subclass; the as-cast yields null if the current ADX
        /// module is not an AddinModule.
        /// </summary>
        public static AddinModule CurrentInstance
        {
            get
            {
                return ADXAddinModule.CurrentInstance as AddinModule;
            }
        }
        /// <summary>
        /// Typed view of the host; null when the host application is not an Outlook _Application.
        /// </summary>
        public Microsoft.Office.Interop.Outlook._Application OutlookApp
        {
            get
            {
                return this.HostApplication as Microsoft.Office.Interop.Outlook._Application;
            }
        }

        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            try
            {
                // Globals are loaded and tracing is set up before any config is read or any
                // message is logged in this handler.
                Globals.LoadGlobals();
                Debug.InitialiseTrace();
                CCJsonConfig configJson = new CCJsonConfig();
                Models.Branding configModel = configJson.Retriveconfigdata();

                // With no branding model, the captions set in InitializeComponent stay in place.
                // Explorer ribbon buttons take nationalcalltext and internationalcalltext, while
                // the command-bar buttons take the ...2007 variants.
                if (configModel != null)
                {
                    #region Setting Common Names

                    this.adxRibGrpMain.Caption = configModel.productnametext;
                    this.adxOlExplorerCmdBarCC.CommandBarName = configModel.productnametext;

                    this.adxRibBtnNewNationalCall.Caption =configModel.nationalcalltext;
                    this.adxCmdBarBtnNewNationalCall.Caption=configModel.nationalcalltext2007;

                    this.adxRibBtnNewInternationalCall.Caption = configModel.internationalcalltext;
                    this.adxCmdBarBtnNewInternationalCall.Caption = configModel.internationalcalltext2007;                  

                    this.adxRibBtnAbout.Caption = configModel.abouttext;
                    this.adxCmdBarBtnAbt.Caption = configModel.abouttext;

                    this.adxRibBtnSettings.Caption = configModel.settingstext;
                    this.adxCmdBarBtnSettings.Caption = configModel.settingstext;
                    #endregion

                    #region Setting Ribon names for Inspector
                    // Both inspector groups, for appointments and for mail compose, get the
                    // product name and the same ...2007 call captions as the command bar.
                    this.adxRibGrpMain_Insp.Caption = configModel.productnametext;

                    this.adxRibBtnNewNationalCall_Insp.Caption=configModel.nationalcalltext2007;

                    this.adxRibBtnNewInternationalCall_Insp.Caption=configModel.internationalcalltext2007;

                    this.adxRibGrpMain_Insp_mail.Caption = configModel.productnametext;
                    this.adxRibBtnNewNationalCall_Insp_mail.Caption=configModel.nationalcalltext2007;

                    this.adxRibBtnNewInternationalCall_Insp_mail.Caption=configModel.internationalcalltext2007;
                    #endregion

                    #region Setting Ribbon Menu Names

                    this.adxRibbonMenuSettings.Caption = configModel.settingstext;

                    this.adxRibbonMenuInvite.Caption = configModel.invitetext;

                    #endregion

                }

                // Runs even when the branding model is null. An empty stored email, which is also
                // what a failed read returns, opens the settings form at load.
                if (GetUserEmailFromJSON()==string.Empty)
                {
                    //If user has not logged in, open Settings tab
                    ShowSettings();
                }
            } 
            catch (Exception ex)
            {
                // A failure here is only logged at level 2, so the add-in still loads with
                // whatever captions were set before the error.
                Debug.DebugMessage(2, "Error in AddinModule_AddinInitialize : " + ex.Message);
            }
        }


        private void adxRibBtnAbout_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // OpenForms is searched by form Name, so at most one About window is opened; a second
            // click raises the existing one instead.
            frmAbout form = Application.OpenForms["frmAbout"] as frmAbout;
            if (form == null)
            {
                form = new frmAbout();
                form.Show();
            }
            else
            {
                form.BringToFront();
            }
        }

        /// <summary>
        /// The appointment and mail-compose ribbon handlers share routines that edit the open item
        /// rather than creating a new call.
        /// </summary>
        private void adxRibBtnNewNationalCall_Insp_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            AddNewNationalCall();
        }

        private void adxRibBtnNewInternationalCall_Insp_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            AddNewInternationalCall();
        }

        private void adxRibBtnNewNationalCall_Insp_mail_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            AddNewNationalCall();
        }
        private void adxRibBtnNewInternationalCall_Insp_mail_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            AddNewInternationalCall();
        }

        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            try
            {
                // The Outlook application and its MAPI namespace are stored in Globals before
                // LoadCurrentUser runs.
                Globals.ObjOutlook = (Microsoft.Office.Interop.Outlook._Application)this.HostApplication;
                Globals.ObjNS = Globals.ObjOutlook.GetNamespace("MAPI");
                Globals.LoadCurrentUser();

                //Trigger Background actions like token fetch here
                timer1.Start();

                // The timer started just above fires after its 120000 ms (two-minute) interval;
                // see timer1_Tick.
                Globals.OutlookApp = (Microsoft.Office.Interop.Outlook.Application)OutlookApp;
                var outLookAppVersion = OutlookApp.Version;
                if(string.Compare(outLookAppVersion, "13") > 0)
                {
                    adxOlExplorerCmdBarCC.UseForRibbon = false;
                }
            }
            catch(Exception ex)
            {
                // An exception here is logged and skips the remaining steps, including starting
                // the timer if it occurs before that call.
                Debug.DebugMessage(2, "Error in AddinModule_AddinStartupComplete : " + ex.Message);
            }

        }

        /// <summary>
        /// Explorer ribbon button, also reached from the command-bar button. Without a stored email
        /// it opens settings instead of creating a call. Otherwise CallManager.CreateCall receives
        /// the national content text, which is empty if the settings read failed.
        /// </summary>
        private void adxRibBtnNewNationalCall_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                if (GetUserEmailFromJSON()==string.Empty)
                {
                    ShowSettings();
                }
                else
                {
                    CallManager.CreateCall(GetContentNationalFromJSON());
                }
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in adxRibBtnNewNationalCall_OnClick : " + ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the national handler, passing the international content text instead.
        /// </summary>
        private void adxRibBtnNewInternationalCall_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            try
            {
                if (GetUserEmailFromJSON()==string.Empty)
                {
                    ShowSettings();
                }
                else
                {
                    CallManager.CreateCall(GetContentInternationalFromJSON());
                }
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in adxRibBtnNewInternationalCall_OnClick : " + ex.Message);
            }
        }

        private void ShowSettings()
        {
            // Same single-instance lookup as the About button, keyed on the form Name
            // "frmUserSettings".
            frmUserSettings form = Application.OpenForms["frmUserSettings"] as frmUserSettings;
            if (form == null)
            {
                form = new frmUserSettings();
                form.Show();
            }
            else
            {
                form.BringToFront();
            }
        }

        private void AddNewNationalCall()
        {

            string configUserPinCode = string.Empty;
            string configUserEmail = string.Empty;

            Inspector currentDialInspector=null;
            AppointmentItem appointmentItem=null;
            MailItem mailItem = null;

            try
            {
                configUserPinCode = GetUserPinCodeFromJSON();
                configUserEmail = GetUserEmailFromJSON();

                // ActiveInspector returns null when no item window is open; the CurrentItem access
                // then throws, and the exception is only logged. For an appointment or a mail, one
                // of the two casts is non-null; for any other item type both are null and nothing
                // is changed.
                currentDialInspector = Globals.ObjOutlook.ActiveInspector();
                appointmentItem = currentDialInspector.CurrentItem as Microsoft.Office.Interop.Outlook.AppointmentItem;
                mailItem = currentDialInspector.CurrentItem as Microsoft.Office.Interop.Outlook.MailItem;

                // The email check comes after the item lookup, so the inspector and item are
                // fetched, and later released, even when settings are shown instead.
                if (configUserEmail==string.Empty)
                {
                    ShowSettings();
                }
                else
                {
                    if (appointmentItem != null)
                    {
                           // The subject is replaced entirely by CallManager's subject.
                           // Appointments always get plain text: the content, a line break, then
                           // the existing body.
                           appointmentItem.Subject = CallManager.GetCallSubjectJSON();
                          appointmentItem.Body = GetContentNationalFromJSON() + Environment.NewLine + appointmentItem.Body;
                    }
                    else if (mailItem != null)
                    {
                        // Plain-text and rich-text mails take the same prepend as appointments;
                        // only HTML mails go through InsertAboveHtmlBody.
                        mailItem.Subject = CallManager.GetCallSubjectJSON();
                        // An HTML mail gets the text in its HTML, so its formatting stays.
                        if (mailItem.BodyFormat == OlBodyFormat.olFormatHTML)
                            mailItem.HTMLBody = InsertAboveHtmlBody(GetContentNationalFromJSON(), mailItem.HTMLBody);
                        else
                            mailItem.Body = GetContentNationalFromJSON() + Environment.NewLine + mailItem.Body;
                    }
                }
               
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in AddNewNationalCall() : " + ex.Message);
            }
            finally
            {
                // Each wrapper obtained here is released explicitly, so the references to the
                // Outlook inspector and item are dropped at once rather than at some later garbage
                // collection. GC.Collect then forces a collection of any other wrappers that are
                // no longer referenced.
                if(appointmentItem!=null)
                    Marshal.ReleaseComObject(appointmentItem);
                if( mailItem!=null )
                    Marshal.ReleaseComObject(mailItem);
                if (currentDialInspector!=null)
                    Marshal.ReleaseComObject(currentDialInspector);
                GC.Collect();
            }
        }

        /// <summary>
        /// Mirrors AddNewNationalCall, differing only in taking the international content text.
        /// </summary>
        private void AddNewInternationalCall()
        {

            string configUserPinCode = string.Empty;
            string configUserEmail = string.Empty;

            Inspector currentDialInspector=null;
            AppointmentItem appointmentItem=null;
            MailItem mailItem = null;

            try
            {
                configUserPinCode = GetUserPinCodeFromJSON();
                configUserEmail = GetUserEmailFromJSON();

                currentDialInspector = Globals.ObjOutlook.ActiveInspector();
                appointmentItem = currentDialInspector.CurrentItem as Microsoft.Office.Interop.Outlook.AppointmentItem;
                mailItem = currentDialInspector.CurrentItem as Microsoft.Office.Interop.Outlook.MailItem;

                if (configUserEmail==string.Empty)
                {
                    ShowSettings();
                }
                else
                {
                    if (appointmentItem != null)
                    {
                            appointmentItem.Subject = CallManager.GetCallSubjectJSON();
                            appointmentItem.Body = GetContentInternationalFromJSON() + Environment.NewLine + appointmentItem.Body;                       
                    }
                    else if (mailItem != null)
                    {
                            mailItem.Subject = CallManager.GetCallSubjectJSON();
                            if (mailItem.BodyFormat == OlBodyFormat.olFormatHTML)
                                mailItem.HTMLBody = InsertAboveHtmlBody(GetContentInternationalFromJSON(), mailItem.HTMLBody);
                            else
                                mailItem.Body = GetContentInternationalFromJSON() + Environment.NewLine + mailItem.Body;
                    }
                }
               
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in AddNewInternationalCall() : " + ex.Message);
            }
            finally
            {
                if (appointmentItem!=null)
                    Marshal.ReleaseComObject(appointmentItem);
                if (mailItem!=null)
                    Marshal.ReleaseComObject(mailItem);
                if (currentDialInspector!=null)
                    Marshal.ReleaseComObject(currentDialInspector);
                GC.Collect();
            }
        }

        /// <summary>
        /// Puts the text, with its line breaks, right after the opening body tag of the HTML.
        /// </summary>
        private static string InsertAboveHtmlBody(string text, string html)
        {
            // The search for "<body" ignores case, and start is just past the first '>' after it.
            // For "<html><BODY dir=ltr><p>Hi</p>", the text "A&B" becomes "A&amp;B<br>" and lands
            // before "<p>Hi</p>". Without "<body", the text goes at position 0. If no '>' follows,
            // IndexOf gives -1 and start is also 0.
            int body = html.IndexOf("<body", StringComparison.OrdinalIgnoreCase);
            int start = body < 0 ? 0 : html.IndexOf('>', body) + 1;
            // Encoding happens before the replacement, so the inserted <br> tags are not escaped
            // themselves. Only Environment.NewLine sequences become <br>, and the newline appended
            // here separates the text from the existing content.
            return html.Insert(start, System.Net.WebUtility.HtmlEncode(text + Environment.NewLine).Replace(Environment.NewLine, "<br>"));
        }

        /// <summary>
        /// Also reached from the command-bar Settings button.
        /// </summary>
        private void adxRibBtnSettings_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            ShowSettings();
        }

     
        #region Helper Functions
        /// <summary>
        /// Each helper in this region loads Globals and builds a new CCJsonConfig on every call;
        /// nothing is cached in this class. A null settings object, or any exception after it is
        /// logged, gives an empty string.
        /// </summary>
        private string GetUserEmailFromJSON()
        {
            try
            {
                string result = string.Empty;
                Globals.LoadGlobals();
                CCJsonConfig configJson = new CCJsonConfig();

                UserSettings userSettings = configJson.RetriveUserSettings();
                if (userSettings != null)
                {
                    result = userSettings.email;
                }
                return result;
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in GetUserEmailFromJSON() : " + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the country from the branding config rather than the user settings; empty on null
        /// branding or error.
        /// </summary>
        private string GetCountryFromJSON()
        {
            try
            {
                string result = string.Empty;
                Globals.LoadGlobals();
                CCJsonConfig configJson = new CCJsonConfig();

                var branding = configJson.Retriveconfigdata();
                if (branding != null)
                {
                    result = branding.country;
                }
                else { Debug.DebugMessage(2, "GetCountryFromJSON()_userSettings is null"); }
                return result;
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in GetCountryFromJSON() : " + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// The PIN comes from the user settings, with the same empty-string rule as the other
        /// helpers.
        /// </summary>
        private string GetUserPinCodeFromJSON()
        {
            try
            {
                string result = string.Empty;
                Globals.LoadGlobals();
                CCJsonConfig configJson = new CCJsonConfig();

                UserSettings userSettings = configJson.RetriveUserSettings();

                if (userSettings != null)
                {
                    result = userSettings.pin;
                }
                return result;
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in GetUserPinCodeFromJSON() : " + ex.Message);
                return string.Empty;
            }
        }


        /// <summary>
        /// Content text for national calls, used both by CallManager.CreateCall and for text
        /// inserted into open items.
        /// </summary>
        private string GetContentNationalFromJSON()
        {
            try
            {
                string result = string.Empty;
                Globals.LoadGlobals();
                CCJsonConfig configJson = new CCJsonConfig();

                UserSettings userSettings = configJson.RetriveUserSettings();
                if (userSettings != null)
                {
                    result = userSettings.contentNational;
                }
                return result;
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in GetContentNationalFromJSON() : " + ex.Message);
                return string.Empty;
            }
        }
        /// <summary>
        /// International counterpart of the national content helper.
        /// </summary>
        private string GetContentInternationalFromJSON()
        {
            try
            {
                string result = string.Empty;
                Globals.LoadGlobals();
                CCJsonConfig configJson = new CCJsonConfig();

                UserSettings userSettings = configJson.RetriveUserSettings();
                if (userSettings != null)
                {
                    result = userSettings.contentInternational;
                }
                return result;
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in GetContentInternationalFromJSON() : " + ex.Message);
                return string.Empty;
            }
        }
        #endregion


        #region background refreshing and API

        /// <summary>
        /// Stopping first makes each timer start yield a single run. Calling RunWorkerAsync while
        /// the worker is still busy would throw InvalidOperationException.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread. Result is true only when the API status label colour is Green
        /// and false on an exception. It is left null when the email or country is empty, so no API
        /// call is made.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string email = GetUserEmailFromJSON();
                string country = GetCountryFromJSON();

                APIManager api = new APIManager();

                if (!string.IsNullOrEmpty(email) && !string.IsNullOrEmpty(country))
                {
                    APICallStatus apiStatus = api.GetUserPinAndCallDetails(email, country);
                    e.Result = apiStatus.labelColor == System.Drawing.Color.Green;
                }
                else { Debug.DebugMessage(3, "no country or email present to call the API when outlook starts"); }
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in backgroundWorker1_DoWork : " + ex.Message);
                e.Result = false;
            }
        }

        /// <summary>
        /// Compares through bool?, so a null Result from the skipped API call matches neither
        /// branch and logs nothing.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result as bool? == true)
            {
                Debug.DebugMessage(2, "API information retreived successfully by background worker");
            }
            else if (e.Result as bool? == false)
            {
                Debug.DebugMessage(2, "Something wrong in retreiving API information using background worker");
            }
        }
        #endregion

        /// <summary>
        /// The command-bar buttons reuse the ribbon handlers. Those handlers never read the control
        /// or pressed arguments, so passing null and false changes nothing.
        /// </summary>
        private void adxCmdBarBtnNewNationalCall_Click(object sender)
        {
            adxRibBtnNewNationalCall_OnClick(sender, null, false);
        }

        private void adxCmdBarBtnNewInternationalCall_Click(object sender)
        {
            adxRibBtnNewInternationalCall_OnClick(sender, null, false);
        }

        private void adxCmdBarBtnSettings_Click(object sender)
        {
            adxRibBtnSettings_OnClick(sender, null, false);
        }

        private void adxCmdBarBtnAbt_Click(object sender)
        {
            adxRibBtnAbout_OnClick(sender, null, false);
        }
    }
}
