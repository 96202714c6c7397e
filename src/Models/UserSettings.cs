/*
 * Holds four user strings, each null until set, with no format checks.
 */
namespace PriveDex.Models
{
  class UserSettings
  {
    public string email { get; set; }
    public string pin { get; set; }
    public string contentNational { get; set; }
    public string contentInternational { get; set; }
  }
}
