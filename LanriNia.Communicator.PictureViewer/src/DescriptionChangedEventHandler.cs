/*
 * Delegate type for description-change handlers, taking a sender and plain EventArgs.
 */
namespace LanriNia.Communicator.PictureViewer
{
    using System;
    using System.Runtime.CompilerServices;

    public delegate void DescriptionChangedEventHandler(object sender, EventArgs args);
}
