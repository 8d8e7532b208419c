/*
 * Delegate type for handlers that receive a sender and AlbumChangedEventArgs.
 */
namespace LanriNia.Communicator.PictureViewer
{
    using System.Runtime.CompilerServices;

    public delegate void AlbumChangedEventHandler(object sender, AlbumChangedEventArgs e);
}
