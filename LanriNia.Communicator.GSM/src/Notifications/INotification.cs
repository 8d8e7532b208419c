namespace LanriNia.Communicator.GSM.Notifications
{
    /// <summary>
    /// Marker for the notification types; a notification is known by its type alone.
    /// </summary>
    public interface INotification
    {
    }
}
