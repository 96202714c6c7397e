/*
 * Reads and writes the add-in's JSON files with Newtonsoft. branding.json is read from beside the
 * assembly or from ProgramData\PriveDex, while userSettings.json and proxyDetails.json live under
 * Globals.AppDataFilePath. Every method catches and logs its own exceptions at level 2, so readers
 * return null and the saver simply returns when something fails. The AppData paths are correct
 * only after Globals.LoadGlobals has set that folder.
 */
using PriveDex.Models;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Reflection;

namespace PriveDex.BusinessLogic
{
    internal class CCJsonConfig
    {
        public Branding Retriveconfigdata()
        {
            try
            {
                Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                Uri uri = new Uri(executingAssembly.CodeBase);
                var folderpath = Path.GetDirectoryName(uri.LocalPath);

                string commonapplicationdata_filepath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\PriveDex";

                string assemblypath = folderpath + @"\branding.json";
                string configpath = commonapplicationdata_filepath + @"\branding.json";

                // The copy next to the add-in assembly wins, and the ProgramData\PriveDex copy is
                // used only when that one is missing.
                if (System.IO.File.Exists(assemblypath))
                {
                    Debug.DebugMessage(3, "Branding file found");
                    var filecontent = System.IO.File.ReadAllText(assemblypath);
                    // An empty file deserializes to null, which the caller treats the same as a
                    // missing file.
                    Branding objbranding = JsonConvert.DeserializeObject<Branding>(filecontent);
                    return objbranding;
                }
                else if (System.IO.File.Exists(configpath))
                {
                    Debug.DebugMessage(3, "Branding file found");
                    var filecontent = System.IO.File.ReadAllText(configpath);
                    Branding objbranding = JsonConvert.DeserializeObject<Branding>(filecontent);
                    return objbranding;
                }
                
                    Debug.DebugMessage(3, "Branding file not found");
                return null;



            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in Retriveconfigdata " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Saves User Settings to file system
        /// </summary>
        public void SaveUserSettings(UserSettings _userSettings)
        {
            try
            {
                // Indented output keeps the file readable by hand, and WriteAllText replaces any
                // earlier file in full.
                string json = JsonConvert.SerializeObject(_userSettings, Newtonsoft.Json.Formatting.Indented);
                // AppDataFilePath ends in a backslash, so the file name is appended directly. If
                // LoadGlobals has not run, the path is empty and the file lands in the current
                // directory.
                System.IO.File.WriteAllText(Globals.AppDataFilePath + "userSettings.json", json);

            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in Save User Settings  " + ex.Message);
            }
        }

        /// <summary>
        /// Retrieve User Settings from file system
        /// </summary>
        public UserSettings RetriveUserSettings()
        {
            try
            {
                //local settings
                var localSettings = Globals.AppDataFilePath + "userSettings.json";

                if (System.IO.File.Exists(localSettings))
                {
                    string json = System.IO.File.ReadAllText(localSettings);
                    // Any read or parse error ends in the catch and returns null, so callers
                    // cannot tell a broken file from a missing one.
                    UserSettings userSettings = JsonConvert.DeserializeObject<UserSettings>(json);
                    return userSettings;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in Retrive User Settings " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Retrieve Proxy Details from file system
        /// </summary>
        public ProxyDetails RetriveProxyDetails()
        {
            try
            {
                // Returns null when no proxy file exists, so requests go out directly.
                var localProxyDetails = Globals.AppDataFilePath + "proxyDetails.json";
                if (System.IO.File.Exists(localProxyDetails))
                {
                    // Globals.LoadGlobals stores the result in Globals.ProxyDetailsObj, which
                    // WebAccess reads on each request.
                    return JsonConvert.DeserializeObject<ProxyDetails>(System.IO.File.ReadAllText(localProxyDetails));
                }
                return null;
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in Retrive Proxy Details " + ex.Message);
                return null;
            }
        }
               
    }    
}
