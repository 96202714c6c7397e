/*
 * Registers a user for dial-in calls. One GET fetches the PIN for an email and country, and two
 * more fetch the national and international call texts with that PIN filled in. All three are then
 * saved together to userSettings.json through CCJsonConfig. Every request goes through
 * WebAccess.WebRequestGet, and each step turns a null result, an API error message or an exception
 * into a red APICallStatus message for the form. The file is written, and a green status with the
 * PIN comes back, only when the PIN and both texts have arrived.
 */
using PriveDex.Models;
using Newtonsoft.Json;
using System;
using System.Windows.Forms;

namespace PriveDex.BusinessLogic
{
    public class APIManager
    {
        /// <summary>        
        /// Gets PIN and Call Text Content from API and save it to local Json file
        /// </summary>
        public APICallStatus GetUserPinAndCallDetails(string email, string country)
        {
            // The finally block resets the wait cursor on every exit, including the early returns
            // for an API error or a failed text.
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                var code = string.Empty;
                // Every path below sets both message and labelColor, so the caller can always show
                // the result as it comes back.
                APICallStatus apiResponse = new APICallStatus();
                CCJsonConfig objCCJsonConfig = new CCJsonConfig();

                // The email is escaped, so a "/" or "?" in it stays part of the address. The country
                // comes from the branding file.
                var url = "https://api.dialin-service.example/pin/" + country + "/" + Uri.EscapeDataString(email);

                // When the request gets no response at all, this call returns the text "Error -
                // Offline?" instead of null. That text is not JSON, so DeserializeObject below
                // throws and the catch reports the helpdesk message.
                var webResult = new WebAccess().WebRequestGet(url);

                if (webResult != null)
                {
                    // An empty body deserializes to null and leads to the deserialize-error
                    // branch.
                    var pinAndErrorCode = JsonConvert.DeserializeObject<PinAndErrorCode>(webResult);

                    if (pinAndErrorCode != null)
                    {
                        // The API signals an error with a non-empty message field. That text is
                        // only logged, and the user sees a fixed invalid-email notice.
                        if (!string.IsNullOrEmpty(pinAndErrorCode.message))
                        {
                            apiResponse.labelColor = System.Drawing.Color.Red;
                            apiResponse.message = "Invalid email address, please try again.";
                            Debug.DebugMessage(2, "Error in GetUserPinAndCallDetails() [From API] : " + pinAndErrorCode.message);
                            return apiResponse;
                        }

                        // Trim strips spaces or line breaks around the PIN, because the PIN is
                        // shown to the user and substituted into both call texts. A missing pin
                        // field makes Trim throw, which ends in the catch below.
                        var pin = pinAndErrorCode.pin.Trim();                       
                        code = pinAndErrorCode.code.Trim();

                        // Both texts are fetched with the same PIN and country, and the
                        // international request runs even if the national one has already failed.
                        var contentNational = GetNationalCallTextFromAPI(pin, country);
                        var contentInternational = GetInternationalCallTextFromAPI(pin, country);

                        // A null text means its request failed, and nothing is saved.
                        if (contentNational == null || contentInternational == null)
                        {
                            apiResponse.labelColor = System.Drawing.Color.Red;
                            apiResponse.message = "Error! Please contact helpdesk";
                            return apiResponse;
                        }

                        // Email, PIN and both texts are written as one object, so the saved file
                        // holds a PIN together with the texts built from it.
                        UserSettings _userSettings = new UserSettings();
                        _userSettings.email = email;
                        _userSettings.pin = pin;
                        _userSettings.contentNational = contentNational;
                        _userSettings.contentInternational = contentInternational;

                        // SaveUserSettings logs a write error and returns without telling this
                        // method, so the green status below follows either way. Its path depends
                        // on Globals.LoadGlobals having run.
                        objCCJsonConfig.SaveUserSettings(_userSettings);

                        apiResponse.labelColor = System.Drawing.Color.Green;
                        apiResponse.message = "Success! Your PIN is: " + pin;
                        // pin is set only here; on every failure path it stays null, which callers
                        // can test.
                        apiResponse.pin = pin;

                    }
                    else
                    {
                        apiResponse.labelColor = System.Drawing.Color.Red;
                        apiResponse.message = "Deserialize error, please contact helpdesk.";
                        Debug.DebugMessage(2, "Error in GetUserPinAndCallDetails() : Deserialize error");
                    }
                }
                else
                {
                    // WebRequestGet returns null for HTTP error statuses, unexpected status codes
                    // and other exceptions, so this message is shown for any of those.
                    apiResponse.labelColor = System.Drawing.Color.Red;
                    apiResponse.message = "Invalid country, please contact helpdesk.";
                    Debug.DebugMessage(2, "Error in GetUserPinAndCallDetails() : Invalid country");
                }

                return apiResponse;

            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in GetUserPinAndCallDetails() : " + ex.Message);
                return new APICallStatus
                {
                    labelColor = System.Drawing.Color.Red,
                    message = "Error! Please contact helpdesk"
                };
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Gets National Call Text Content from API
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="country"></param>
        private string GetNationalCallTextFromAPI(string pin, string country)
        {
            // Returns null on every failure, so callers can tell a failure from a text that is
            // really empty.
            try
            {
                var code = string.Empty;
                string content = null;

                // Unlike the PIN request, this URL carries no PIN; the {PIN} placeholder in the
                // returned text is filled in locally below.
                var url = "https://api.dialin-service.example/text/" + country + "/national";

                var webResult = new WebAccess().WebRequestGet(url);

                if (webResult != null)
                {
                    var contentAndErrorCode = JsonConvert.DeserializeObject<ContentAndErrorCode>(webResult);

                    if (contentAndErrorCode != null)
                    {
                        if (!string.IsNullOrEmpty(contentAndErrorCode.message))
                        {
                            Debug.DebugMessage(2, "Error in GetNationalCallTextFromAPI() [From API] : " + contentAndErrorCode.message);
                            return content;
                        }

                        // A missing content field makes Trim throw, and the catch then returns
                        // null like any other failure.
                        content = contentAndErrorCode.content.Trim();                        
                        code = contentAndErrorCode.code.Trim();

                        // Every {PIN} is replaced, and the match is case-sensitive. With pin
                        // "4567", "Dial in, then enter {PIN}#" becomes "Dial in, then enter
                        // 4567#", while "{pin}" would stay as it is.
                        content = content.Replace("{PIN}", pin);                                                
                    }
                    else
                    {                        
                        Debug.DebugMessage(2, "Error in GetNationalCallTextFromAPI() : Deserialize error");
                    }

                    // After a deserialize failure, content is still null here, so null is returned.
                    return content;
                }
                else
                {
                    Debug.DebugMessage(2, "Error in GetNationalCallTextFromAPI() : Object \"apiResponse\" is null");
                    return null;
                }

            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in GetNationalCallTextFromAPI() : " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Gets International Call Text Content from API
        /// </summary>
        /// <param name="pin"></param>
        /// <param name="country"></param>
        private string GetInternationalCallTextFromAPI(string pin, string country)
        {
            try
            {
                var code = string.Empty;
                string content = null;

                // Same steps as GetNationalCallTextFromAPI except that the URL path ends in
                // international, so a change to one method's parsing needs the same change in the
                // other.
                var url = "https://api.dialin-service.example/text/" + country + "/international";

                var webResult = new WebAccess().WebRequestGet(url);

                if (webResult != null)
                {
                    var contentAndErrorCode = JsonConvert.DeserializeObject<ContentAndErrorCode>(webResult);

                    if (contentAndErrorCode != null)
                    {
                        if (!string.IsNullOrEmpty(contentAndErrorCode.message))
                        {
                            Debug.DebugMessage(2, "Error in GetInternationalCallTextFromAPI() [From API] : " + contentAndErrorCode.message);
                            return content;
                        }

                        content = contentAndErrorCode.content.Trim();
                        code = contentAndErrorCode.code.Trim();

                        content = content.Replace("{PIN}", pin);                        
                    }
                    else
                    {                        
                        Debug.DebugMessage(2, "Error in GetInternationalCallTextFromAPI() : Deserialize error");
                    }

                    return content;
                }
                else
                {
                    Debug.DebugMessage(2, "Error in GetInternationalCallTextFromAPI() : Object \"apiResponse\" is null");
                    return null;
                }

            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in GetInternationalCallTextFromAPI() : " + ex.Message);
                return null;
            }
        }
    }
}
