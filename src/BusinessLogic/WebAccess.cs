/*
 * Performs the add-in's HTTP GET calls and returns the response body as a string. Each request
 * sends an api_key header. When the settings in Globals.ProxyDetailsObj allow it, the request goes
 * through the configured proxy with explicit or default credentials. A 200 response returns its
 * body and a 201 returns the word "Created". Most failures are logged and return null, so callers
 * treat null as failure.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace PriveDex.BusinessLogic
{
    internal class WebAccess
    {
        /// <summary>
        /// Function To execute a webrequest Get operation
        /// </summary>
        /// <param name="completeUrl">Url</param>
        /// <returns>JSON string</returns>
        internal string WebRequestGet(string completeUrl)
        {

            HttpWebResponse resp = null;

            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(completeUrl);
                req.Headers.Add("api_key", "YOUR_API_KEY");

                req.Method = "GET";
     
                // Turn on HTTP Keep-Alives
                req.KeepAlive = true;


                if (Globals.ProxyDetailsObj != null)
                {
                    // The proxy is used only when settings were loaded, the address is non-empty
                    // and use_proxy is true. Otherwise the request keeps the system's default
                    // proxy.
                    if (!string.IsNullOrEmpty(Globals.ProxyDetailsObj.proxy_address) && Globals.ProxyDetailsObj.use_proxy == true)
                    {
                        Debug.DebugMessage(3, "using proxy server : " + Globals.ProxyDetailsObj.proxy_address);
                        // The false argument means local addresses are not bypassed, so they also
                        // go through the proxy.
                        req.Proxy = new WebProxy(Globals.ProxyDetailsObj.proxy_address, false);

                        // Explicit credentials need the authentication flag plus a non-empty
                        // username and password. If any of these is missing, the logged-on Windows
                        // user's credentials are sent instead.
                        if (Globals.ProxyDetailsObj.proxy_needs_authentication == true && !string.IsNullOrEmpty(Globals.ProxyDetailsObj.proxy_username) && !string.IsNullOrEmpty(Globals.ProxyDetailsObj.proxy_password))
                        {
                            req.Proxy.Credentials = new NetworkCredential(Globals.ProxyDetailsObj.proxy_username, Globals.ProxyDetailsObj.proxy_password);
                        }
                        else
                        {
                            req.Proxy.Credentials = CredentialCache.DefaultCredentials;
                            Debug.DebugMessage(3, "using default proxy credentials");
                        }
                    }
                }


                // GetResponse throws a WebException for error statuses such as 404 or 500, so
                // those reach the catch below rather than the switch.
                resp = (HttpWebResponse)req.GetResponse();

                switch (resp.StatusCode)
                {
                    case HttpStatusCode.OK:

                        //Create an instance of StreamReader, to allow 
                        //us to read the stream of data being sent to us...
                        Stream stream = resp.GetResponseStream();
                        var encode = System.Text.Encoding.UTF8;
                        StreamReader readStream = new StreamReader(stream, encode);

                        //With ReadToEnd(), we can see
                        //the response variable in plain text!
                        return readStream.ReadToEnd();

                    case HttpStatusCode.Moved:
                    case HttpStatusCode.Redirect:
                        throw new Exception(string.Format("Unable to read response content.  URL has moved. StatusCode={0}.", resp.StatusCode));
                    case HttpStatusCode.NotFound:
                        throw new Exception(string.Format("Unable to read response content. URL not found. StatusCode={0}.", resp.StatusCode));
                    case HttpStatusCode.Created:
                        return "Created";
                    default:
                        // Exceptions thrown in this switch are not WebExceptions, so they go to
                        // the general catch, which logs at level 2 and returns null.
                        throw new Exception(string.Format("Unable to read response content. StatusCode={0}.", resp.StatusCode));
                }

            }
            catch (WebException webex)
            {
                Debug.DebugMessage(3, "WebRequestGet Error(WebException) : " + webex.Message);
                // resp is still null here when GetResponse itself threw, so in that case this line
                // logs "null".
                Debug.DebugMessage(4, "WebResponse: " + (resp != null ? resp.ToString() : "null"));
                // The error response is closed in the finally block too.
                resp = webex.Response as HttpWebResponse;

                Stream responseStream = null;
                try
                {
                    // webex.Response is null when no response arrived at all, for example when the
                    // host cannot be reached. The resulting NullReferenceException returns the
                    // text "Error - Offline?" rather than null.
                    responseStream = webex.Response.GetResponseStream();
                }
                catch (NullReferenceException ex2)
                {
                    Debug.DebugMessage(3, "WebRequestGet Error : " + ex2.Message);
                    return "Error - Offline?";
                }
                var encode = System.Text.Encoding.UTF8;
                StreamReader readStream = new StreamReader(responseStream, encode);

                string response = readStream.ReadToEnd();

                // The error body is read but not returned, so callers get null for every HTTP
                // error status.
                return null;
            }
            catch (Exception ex)
            {
                Debug.DebugMessage(2, "Error in WebRequestGet: " + ex.Message);
                return null;
            }
            finally
            {
                // Closing the response closes its stream and frees the connection for the next
                // request.
                if (resp != null) { resp.Close(); }
            }


        }
    }
}
