/*
 * Delegate type for handlers that receive a sender and OnLibraryContentChangedEventArgs.
 */
namespace LanriNia.Communicator.PictureViewer
{
    using System.Runtime.CompilerServices;

    public delegate void OnLibraryContentChangedEventHandler(object sender, OnLibraryContentChangedEventArgs args);
}
