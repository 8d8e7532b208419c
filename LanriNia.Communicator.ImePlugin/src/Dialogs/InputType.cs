/*
 * Five values in declaration order, Hiragana (0) through HalfWidthAlphanumeric (4).
 */
namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    public enum InputType
    {
        Hiragana, 
        FullWidthKatakana, 
        FullWidthAlphanumeric, 
        HalfWidthKatakana, 
        HalfWidthAlphanumeric
    }
}
