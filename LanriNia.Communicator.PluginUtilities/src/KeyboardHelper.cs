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
            switch (key)
            {
                case 33:
                    return 1;
                case 34:
                    return 1;
                case 45:
                    return 1;
                case 46:
                    return 1;
                case 36:
                    return 1;
                case 35:
                    return 1;
                case 37:
                    return 1;
                case 39:
                    return 1;
                case 38:
                    return 1;
                case 40:
                    return 1;
                case 144:
                    return 1;
                case 44:
                    return 1;
                case 111:
                    return 1;
                case 19:
                    if (ctrlPressed)
                        return 1;
                    return 0;
                default:
                    return 0;
            }
        }
    }

}
