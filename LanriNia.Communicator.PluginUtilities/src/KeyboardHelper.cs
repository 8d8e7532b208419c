/*
 * Maps a Windows Forms key code, narrowed to a byte, to an int flag of 1 or 0 through one switch,
 * in which only one case also depends on whether Ctrl is held.
 */
using Microsoft.Win32;
using System.Windows.Forms;

namespace LanriNia.Communicator.PluginUtilities
{
    public static class KeyboardHelper
    {
        /// <summary>
        /// Returns 1 for the listed key bytes and 0 for every other byte. Key 19 counts only while
        /// Ctrl is held; without Ctrl it returns 0.
        /// </summary>
        public static int GetIsExtendedKey(byte key, bool ctrlPressed)
        {
            // Modifier bits of a Keys value lie above the low byte, so the byte cast drops them
            // and Ctrl state must come in separately through ctrlPressed.
            switch (key)
            {
                case (byte)Keys.PageUp:
                    return 1;
                case (byte)Keys.PageDown:
                    return 1;
                case (byte)Keys.Insert:
                    return 1;
                case (byte)Keys.Delete:
                    return 1;
                case (byte)Keys.Home:
                    return 1;
                case (byte)Keys.End:
                    return 1;
                case (byte)Keys.Left:
                    return 1;
                case (byte)Keys.Right:
                    return 1;
                case (byte)Keys.Up:
                    return 1;
                case (byte)Keys.Down:
                    return 1;
                case (byte)Keys.NumLock:
                    return 1;
                case (byte)Keys.PrintScreen:
                    return 1;
                // Only keypad Divide is listed; keypad keys such as Multiply fall to default and
                // give 0.
                case (byte)Keys.Divide:
                    return 1;
                // Keys.Pause has the value 19, the key the summary names.
                case (byte)Keys.Pause:
                    if (ctrlPressed)
                        return 1;
                    return 0;
                // ctrlPressed is read only in the Pause case.
                default:
                    return 0;
            }
        }
    }

}
