/*
 * Values On, Off and Toggle, with underlying integers 0, 1 and 2.
 */
namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    public enum ImeOnOff
    {
        On, 
        Off, 
        Toggle
    }
}
