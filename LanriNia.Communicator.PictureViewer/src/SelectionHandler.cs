/*
 * Delegate type that decides a selection for an Item and returns a bool result.
 */
namespace LanriNia.Communicator.PictureViewer
{
    using System.Runtime.CompilerServices;

    public delegate bool SelectionHandler(SelectionType seletion, Item item);
}
