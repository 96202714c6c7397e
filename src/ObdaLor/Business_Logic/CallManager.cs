using PriveDex.BusinessLogic;
using PriveDex.Models;
using Microsoft.Office.Interop.Outlook;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Exception = System.Exception;

namespace ObdaLor.Business_Logic
{
    /// <summary>
    /// Creates an Outlook meeting from the calendar folder, with the branding subject and the given
    /// call text as the body.
    /// </summary>
    internal class CallManager
    {
        internal static void CreateCall(string callType)
        {
            MAPIFolder inboxFolder = null;
            Items sent = null;
            AppointmentItem item = null;
            MailItem mail = null;
            try
            {
                // The default calendar is used, so the appointment lands in the user's main
                // calendar.
                inboxFolder = Globals.ObjNS.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
                sent = inboxFolder.Items;
                item = (AppointmentItem)sent.Add("IPM.Appointment");
                item.Subject = GetCallSubjectJSON();
                item.Body = GetBody(callType + Environment.NewLine);
                // Setting olMeeting makes it a meeting request with recipients, not a plain
                // appointment.
                item.MeetingStatus = OlMeetingStatus.olMeeting;                
                // Display is non-modal, so the item is shown before the finally block releases
                // this reference.
                item.Display(Missing.Value);
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in CreateCall : " + ex.Message);
            }
            finally
            {
                if (mail != null) { Marshal.ReleaseComObject(mail); }
                if (item != null) { Marshal.ReleaseComObject(item); }
                if (sent != null) { Marshal.ReleaseComObject(sent); }
                if (inboxFolder != null) { Marshal.ReleaseComObject(inboxFolder); }
                GC.Collect();
            }

        }

        private static string GetBody(string callType)
        {
            string body = string.Empty;

            body = body + callType;            

            return body;
        }
        public static string GetCallSubjectJSON()
        {
            try
            {
                string condefault = string.Empty;
                // This is called again here so AppDataFilePath is set even if startup did not run
                // it.
                Globals.LoadGlobals();
               
                CCJsonConfig objCCJsonConfig = new CCJsonConfig();                
                Branding _userSettings = objCCJsonConfig.Retriveconfigdata();             

                if (_userSettings != null)
                {
                   condefault = _userSettings.emailtitle;
                }
                else
                {
                    Debug.DebugMessage(2, "GetCallSubjectJSON()_userSettings is null");                    
                }

                // Returns an empty subject when there is no branding file or it has no emailtitle.
                return condefault;

            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in GetCallSubjectJSON() : " + ex.Message);
                return string.Empty;
            }
        }
    }
}
