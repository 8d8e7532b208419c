/*
 * Delegate type for handlers that receive a sender and OnItemsChangeEventArgs.
 */
namespace LanriNia.Communicator.PictureViewer
{
    using System.Runtime.CompilerServices;

    public delegate void OnItemsChangeEventHandler(object sender, OnItemsChangeEventArgs e);
}
