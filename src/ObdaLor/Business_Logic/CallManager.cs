/*
 * Opens a new Outlook meeting for the user to complete. The default calendar gets an appointment
 * whose subject is the emailtitle from branding.json and whose body is the given call text. The
 * item is displayed, not sent, and each COM object taken along the way is released in the finally
 * block.
 */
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
    internal class CallManager
    {
        internal static void CreateCall(string callText)
        {
            MAPIFolder calendarFolder = null;
            Items calendarItems = null;
            AppointmentItem item = null;
            try
            {
                // Globals.ObjNS must already hold the Outlook namespace; if it is null, the
                // exception is logged and no window opens.
                calendarFolder = Globals.ObjNS.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
                calendarItems = calendarFolder.Items;
                item = (AppointmentItem)calendarItems.Add("IPM.Appointment");
                item.Subject = GetCallSubjectJSON();
                item.Body = GetBody(callText + Environment.NewLine);
                // Setting olMeeting turns the item into a meeting request with a recipient line
                // rather than a plain appointment.
                item.MeetingStatus = OlMeetingStatus.olMeeting;                
                item.Display(Missing.Value);
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in CreateCall : " + ex.Message);
            }
            finally
            {
                // Released in reverse order of acquisition, then GC.Collect lets the runtime drop
                // the released wrappers.
                if (item != null) { Marshal.ReleaseComObject(item); }
                if (calendarItems != null) { Marshal.ReleaseComObject(calendarItems); }
                if (calendarFolder != null) { Marshal.ReleaseComObject(calendarFolder); }
                GC.Collect();
            }

        }

        private static string GetBody(string callText)
        {
            return callText;
        }
        public static string GetCallSubjectJSON()
        {
            try
            {
                string subject = string.Empty;
                // LoadGlobals runs on every call, so AppDataFilePath is set and the proxy details
                // are read from disk again.
                Globals.LoadGlobals();
               
                CCJsonConfig objCCJsonConfig = new CCJsonConfig();                
                Branding branding = objCCJsonConfig.Retriveconfigdata();             

                if (branding != null)
                {
                   subject = branding.emailtitle;
                }
                else
                {
                    Debug.DebugMessage(2, "GetCallSubjectJSON()_userSettings is null");                    
                }

                // Returns an empty subject when branding.json is missing or unreadable.
                return subject;

            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in GetCallSubjectJSON() : " + ex.Message);
                return string.Empty;
            }
        }
    }
}
