/*
 * Declares IncomingCallNotification, an empty INotification marker with no members.
 */
namespace LanriNia.Communicator.GSM.Notifications
{
    public class IncomingCallNotification : INotification
    {
    }
}
