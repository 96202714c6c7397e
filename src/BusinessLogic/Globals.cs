using PriveDex.Models;
using Microsoft.Office.Interop.Outlook;
using System;
using System.IO;
using System.Runtime.InteropServices;
using Exception = System.Exception;

namespace PriveDex.BusinessLogic
{
    /// <summary>
    /// Process-wide state shared by the add-in: Outlook objects, paths, the current user and debug
    /// settings.
    /// </summary>
    internal class Globals
    {
        /// <summary>
        /// The outlook object, i.e. the outlook application
        /// </summary>
        internal static _Application ObjOutlook;
        /// <summary>
        /// The name space object.
        /// </summary>
        internal static NameSpace ObjNS;

        /// <summary>
        /// The base file path for the application data.
        /// </summary>
        internal static string AppDataFilePath = "";
        internal static string OLCurrentUser = "";
        internal static string OLCurrentUserEmail = "";      
        internal static bool DebugMe = false;
        /// <summary>
        /// The global debug level.
        /// </summary>
        /// Levels
        /// none   init
        /// user   0    Debug (message box)
        /// basic  1    log   
        /// basic2 2    debugdetail Write
        /// complex 3   msglog  verbose
        /// admin  4    Debug (message box)
        internal static int DebugLevel = 4;
        public static Microsoft.Office.Interop.Outlook.Application OutlookApp { get; set; }
     

        internal static Microsoft.Office.Interop.Outlook.Recipient OLCurrentRecipient = null;
        internal static ProxyDetails ProxyDetailsObj = null;

        /// <summary>
        /// Loads the globals.
        /// </summary>
        internal static void LoadGlobals()
        {
            try
            {
                // Roaming AppData\PriveDex\. The trailing backslash is needed because callers
                // append file names directly.
                AppDataFilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\PriveDex\";
                if (!Directory.Exists(AppDataFilePath)) Directory.CreateDirectory(AppDataFilePath);
                ProxyDetailsObj = new CCJsonConfig().RetriveProxyDetails();
            }
            catch (Exception ex)
            {

                Debug.DebugMessage(2, "Error in LoadGlobals : " + ex.Message);
            }
        }

        /// <summary>
        /// Loads the current user.
        /// </summary>
        internal static void LoadCurrentUser()
        {
            try
            {
                // This needs ObjNS to be set first, otherwise the catch logs a null reference.
                Globals.OLCurrentRecipient = Globals.ObjNS.CurrentUser;
                Globals.OLCurrentUser = Globals.OLCurrentRecipient.Name.ToString();
                // GetAddress releases the recipient it is given, so OLCurrentRecipient is released
                // twice. The finally block below releases it again.
                Globals.OLCurrentUserEmail = GetAddress(OLCurrentRecipient);
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in LoadCurrentUser" + ex.Message);
                return;
            }

            finally
            {
                //COM references
                if (OLCurrentRecipient != null) { Marshal.ReleaseComObject(OLCurrentRecipient); }
                // Forcing a collection helps Outlook drop the released COM objects promptly.
                GC.Collect();
            }

        }

        /// <summary>
        /// Gets the users email address from the outlook exchange.
        /// </summary>
        /// <param name="oRecip">Recipient/</param>
        /// <returns>Email address</returns>
        internal static string GetAddress(Microsoft.Office.Interop.Outlook.Recipient oRecip)
        {

            string stage = "initial";
            AddressEntry AE = null;
            ExchangeUser EU = null;
            try
            {
                //Check for null
                if (oRecip == null)
                {
                    Debug.DebugMessage(2, "Null Recipient in GetAddress.");
                    return null;
                }

                //Account for an invalid recipient e.g. unable to resolve
                string add = oRecip.Address;

                //Get the exchange user email address
                stage = "get address Entry";
                // The AddressEntry is a separate COM object and is released in the finally block.
                AE = oRecip.AddressEntry;

                stage = "GetExchangeUser";
                // Null when the entry is not an Exchange user.
                EU = AE.GetExchangeUser();

                string res = null;

                //Get the SMTP address
                stage = "PrimarySmtpAddress";
                // An Exchange user's own address is an X.500 one, so its primary SMTP address is
                // taken.
                res = EU != null ? EU.PrimarySmtpAddress : AE.Address;
                return res;
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in getAddress (" + stage + "): " + ex.Message);
                return null;
            }
            finally
            {
                //COM references
                if (EU != null) { Marshal.ReleaseComObject(EU); }
                if (AE != null) { Marshal.ReleaseComObject(AE); }
                // The caller's recipient is released here, so the caller must not use it after
                // this call.
                if (oRecip != null) { Marshal.ReleaseComObject(oRecip); }
                GC.Collect();
            }
        }       
    }
}
