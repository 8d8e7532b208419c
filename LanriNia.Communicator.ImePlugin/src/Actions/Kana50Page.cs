/*
 * Page1 and Page2 plus Toggle, with underlying values 0, 1 and 2.
 */
namespace LanriNia.Communicator.ImePlugin.Actions
{
    public enum Kana50Page
    {
        Page1, 
        Page2, 
        Toggle
    }
}
