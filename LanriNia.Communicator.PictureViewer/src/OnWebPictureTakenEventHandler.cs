/*
 * Delegate type for webcam-picture handlers; WebCamFilter subscribes to the document's event with
 * it.
 */
namespace LanriNia.Communicator.PictureViewer
{
    using System;
    using System.Runtime.CompilerServices;

    public delegate void OnWebPictureTakenEventHandler(object sender, EventArgs args);
}
