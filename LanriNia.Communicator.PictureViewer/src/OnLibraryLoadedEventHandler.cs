/*
 * Delegate type for library-loaded handlers, taking a sender and plain EventArgs.
 */
namespace LanriNia.Communicator.PictureViewer
{
    using System;
    using System.Runtime.CompilerServices;

    public delegate void OnLibraryLoadedEventHandler(object sender, EventArgs a);
}
