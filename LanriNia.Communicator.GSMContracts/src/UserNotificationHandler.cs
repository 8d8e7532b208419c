/*
 * Callback for notices shown to the user: a message string and a details string.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public delegate void UserNotificationHandler(string message, string details);
}
