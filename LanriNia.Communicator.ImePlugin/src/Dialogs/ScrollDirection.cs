/*
 * Up is 0 and Down is 1, while OneUp and OneDown are fixed at 3 and 4, so 2 has no name.
 */
namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    public enum ScrollDirection
    {
        Up, Down, OneUp = 3, OneDown = 4
    }
}
