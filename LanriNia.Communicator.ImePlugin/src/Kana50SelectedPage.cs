/*
 * Two page values, Page1 (0) and Page2 (1).
 */
namespace LanriNia.Communicator.ImePlugin
{
    public enum Kana50SelectedPage
    {
        Page1, 
        Page2
    }
}
