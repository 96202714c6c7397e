/*
 * Shape of proxyDetails.json, read by CCJsonConfig and used by WebAccess to route each request.
 */
namespace PriveDex.Models
{
    public class ProxyDetails
    {
        public string proxy_address { get; set; }
        public bool use_proxy { get; set; }
        public bool proxy_needs_authentication { get; set; }
        public string proxy_username { get; set; }
        public string proxy_password { get; set; }
    }
}
