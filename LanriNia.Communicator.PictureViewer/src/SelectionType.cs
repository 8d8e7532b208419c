/*
 * Names the two selection modes: multiple items or a single item.
 */
namespace LanriNia.Communicator.PictureViewer
{
    using System;

    public enum SelectionType
    {
        Multi,
        Single
    }
}
