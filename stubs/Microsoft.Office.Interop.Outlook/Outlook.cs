// Stand-in for Outlook's object model: only the interfaces and members that the add-in calls.
// They are COM interfaces, so the objects that the Outlook stand-in (stubs/OutlookHost) hands out
// are real COM objects, as Outlook's are. The GUIDs are this stand-in's own.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderCalendar = 9
    }

    public enum OlMeetingStatus
    {
        olMeeting = 1
    }

    public enum OlBodyFormat
    {
        olFormatPlain = 1,
        olFormatHTML = 2
    }

    [ComImport, Guid("5C1D6A10-3B7E-4F21-9A6B-1D0E2F3A4B01")]
    public interface _Application
    {
        NameSpace GetNamespace(string Type);
        Inspector ActiveInspector();
        string Version { get; }
    }

    [ComImport, Guid("5C1D6A10-3B7E-4F21-9A6B-1D0E2F3A4B02")]
    public interface Application : _Application
    {
    }

    [ComImport, Guid("5C1D6A10-3B7E-4F21-9A6B-1D0E2F3A4B03")]
    public interface NameSpace
    {
        Recipient CurrentUser { get; }
        MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
    }

    [ComImport, Guid("5C1D6A10-3B7E-4F21-9A6B-1D0E2F3A4B04")]
    public interface Recipient
    {
        string Name { get; }
        string Address { get; }
        AddressEntry AddressEntry { get; }
    }

    [ComImport, Guid("5C1D6A10-3B7E-4F21-9A6B-1D0E2F3A4B05")]
    public interface AddressEntry
    {
        string Address { get; }
        ExchangeUser GetExchangeUser();
    }

    [ComImport, Guid("5C1D6A10-3B7E-4F21-9A6B-1D0E2F3A4B0B")]
    public interface ExchangeUser
    {
        string PrimarySmtpAddress { get; }
    }

    [ComImport, Guid("5C1D6A10-3B7E-4F21-9A6B-1D0E2F3A4B06")]
    public interface MAPIFolder
    {
        Items Items { get; }
    }

    [ComImport, Guid("5C1D6A10-3B7E-4F21-9A6B-1D0E2F3A4B07")]
    public interface Items
    {
        object Add(object Type);
    }

    [ComImport, Guid("5C1D6A10-3B7E-4F21-9A6B-1D0E2F3A4B08")]
    public interface Inspector
    {
        object CurrentItem { get; }
    }

    [ComImport, Guid("5C1D6A10-3B7E-4F21-9A6B-1D0E2F3A4B09")]
    public interface AppointmentItem
    {
        string Subject { get; set; }
        string Body { get; set; }
        OlMeetingStatus MeetingStatus { get; set; }
        void Display(object Modal);
    }

    [ComImport, Guid("5C1D6A10-3B7E-4F21-9A6B-1D0E2F3A4B0A")]
    public interface MailItem
    {
        string Subject { get; set; }
        string Body { get; set; }
        /// <summary>
        /// Read-only in this stub, while Outlook's MailItem.BodyFormat can also be set.
        /// </summary>
        OlBodyFormat BodyFormat { get; }
        string HTMLBody { get; set; }
    }
}
