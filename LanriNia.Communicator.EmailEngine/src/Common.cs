/*
 * Declares shared enumerations for the email engine: recipient roles, message state bits that can
 * be combined, and the encodings a message can use.
 */
namespace LanriNia.Communicator.EmailEngine 
{
    using System.Diagnostics.CodeAnalysis;
    using LanriNia.Communicator.Logging;

    /// <summary>
    /// Message recipient type
    /// </summary>
    public enum RECIPIENT_TYPE
    {
        RT_SENDER,
        RT_NORMAL,
        RT_CC,
        RT_BCC
    }

    /// <summary>
    /// Message state
    /// </summary>
    public enum MESSAGE_STATE
    {
        /// <summary>
        /// Each state is its own bit, so states combine with bitwise OR; an unread inbox message,
        /// for example, is MS_UNREAD | MS_INBOX, value 3.
        /// </summary>
        MS_UNREAD = 1 << 0,
        MS_INBOX = 1 << 1,
        MS_OUTBOX = 1 << 2,
        MS_SENT = 1 << 3,
        MS_DRAFTS = 1 << 4,
        MS_HASMIMEPICTURES = 1 << 5
    }

    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "intrinsic", Justification = "Used z stringu w sposob niewykrywalny przez FXCop")]
    public enum MessageEncoding
    {
        Utf8,
        ShiftJis
    }
}
