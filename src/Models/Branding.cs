/*
 * Holds display strings as plain get/set properties with no logic; each stays null until assigned,
 * and nothing here checks or fills values.
 */
namespace PriveDex.Models
{
  /// <summary>
  /// Internal by default, so only this assembly can use it.
  /// </summary>
  class Branding
  {
    public string invitetext { get; set; }
    public string nationalcalltext { get; set; }
    public string internationalcalltext { get; set; }
    /// <summary>
    /// Set apart from nationalcalltext; nothing here copies one into the other.
    /// </summary>
    public string nationalcalltext2007 { get; set; }
    public string internationalcalltext2007 { get; set; }
    public string emailtitle { get; set; }
    public string abouttext { get; set; }
    public string settingstext { get; set; }
    public string productnametext { get; set; }
    public string country { get; set; }
    public string aboutpagetext { get; set; }
    public string aboutpagecontacts { get; set; }
    public string aboutpagetitleabout { get; set; }
    public string aboutpagetitlecontact { get; set; }
    public string aboutpagesupportemail { get; set; }
    public string aboutpagesupportwebsite { get; set; }
    public string settingspagetext { get; set; }
    public string settingspagebutton { get; set; }
    public string settingspagesuccess { get; set; }
    public string settingspageemail { get; set; }
  }
}
