/*
 * Declares callback signatures for connection and contact events; each passes the sender and an
 * argument object, and connection loss passes plain EventArgs.
 */
namespace LanriNia.Communicator.ChatPlugin
{
    public delegate void ConnectedEventHandler(object sender, ConnectedEventArgs e);
    public delegate void ConnectFailedEventHandler(object sender, ConnectFailedEventArgs e);
    public delegate void ExceptionEventHandler(object sender, ExceptionEventArgs e);
    /// <summary>
    /// A failed add uses ContactUsernameEventArgs; added and removed share ContactEventArgs.
    /// </summary>
    public delegate void AddContactFailedEventHandler(object sender, ContactUsernameEventArgs e);
    public delegate void ContactListCompletedEventHandler(object sender, CompletedContactListEventArgs e);
    public delegate void ConnectionLostEventHandler(object sender, System.EventArgs e);
    public delegate void ContactAddedEventHandler(object sender, ContactEventArgs e);
    public delegate void ContactRemovedEventHandler(object sender, ContactEventArgs e);

}
