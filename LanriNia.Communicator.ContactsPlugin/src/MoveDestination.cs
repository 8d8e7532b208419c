/*
 * Lists four directions for moving an item: one step up or down, or to either end.
 */
namespace LanriNia.Communicator.ContactsPlugin
{
    internal enum MoveDestination
    {
        Up = 0,
        Down,
        Top,
        Bottom
    }
}
