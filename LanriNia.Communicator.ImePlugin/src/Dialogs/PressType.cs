/*
 * Two values, ToMessageWindow (0) and ToOtherApplication (1), numbered by declaration order.
 */
namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    public enum PressType
    {
        ToMessageWindow,
        ToOtherApplication
    }
}
