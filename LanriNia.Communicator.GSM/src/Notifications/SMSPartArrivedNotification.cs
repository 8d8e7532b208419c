/*
 * An empty INotification implementation that carries no data and no behaviour.
 */
namespace LanriNia.Communicator.GSM.Notifications
{
    public class SMSPartArrivedNotification : INotification
    {
    }
}
