/*
 * Three page values, Page1 to Page3, numbered 0 to 2 by default.
 */
namespace LanriNia.Communicator.ImePlugin.Actions
{
    public enum Kana25Page
    {
        Page1, 
        Page2, 
        Page3,
    }
}
