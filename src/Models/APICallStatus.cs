/*
 * Plain data shapes: APICallStatus carries the result shown on the form. The other two classes
 * mirror the API's JSON, where a non-empty message means an error.
 */
namespace PriveDex.Models
{
    public class APICallStatus
    {
        public string message { get; set; }
        public System.Drawing.Color labelColor { get; set; }
        public string pin { get; set; }
    }

    internal class ContentAndErrorCode
    {
        public string content { get; set; }
        public string code { get; set; }
        public string message { get; set; }
    }

    internal class PinAndErrorCode
    {
        public string pin { get; set; }
        public string code { get; set; }
        public string message { get; set; }
    }
}
