/*
 * Three page values, Page1 to Page3, numbered from 0 by default.
 */
namespace LanriNia.Communicator.ImePlugin
{
    public enum Kana25SelectedPage
    {
        Page1, 
        Page2, 
        Page3
    }
}
