/*
 * Keyboard mode values stored as an int property; Button is 0, the fallback SetKeyBoardModeAction
 * reads.
 */
namespace LanriNia.Communicator.ImePlugin.Actions
{
    public enum KanaKeyBoardMode
    {
        Button, 
        Kana, 
        QwertyCapital, 
        QwertySmall, 
        Number, 
        SpecialChar, 
        TogglCapitalSmall, 
        ToPreviousValue,
        ToggleRomajiKana
    }
}
