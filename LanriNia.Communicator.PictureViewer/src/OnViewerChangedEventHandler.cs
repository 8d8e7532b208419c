/*
 * Delegate type for viewer-change handlers; ViewerManager raises OnPlayNextFrame with it.
 */
namespace LanriNia.Communicator.PictureViewer
{
    using System.Runtime.CompilerServices;

    public delegate void OnViewerChangedEventHandler(object sender, OnViewerChangedEventArgs e);
}
