using System.Drawing;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PluginUtilities.Performance;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.KeyboardPlugin
{
    /// <summary>
    /// Represents the colors for backgrounds.
    /// </summary>
    class SpaceBackroundColorForProperty : PluginPropertyClass<KeyboardDocument>
    {
        /// <summary>
        /// ID for the plug-in property used to set button colors.
        /// </summary>
        public const string PluginPropertyID = @"{3225D80B-09C8-46a3-B545-AEB330AE6AA7}";
        /// <summary>
        /// Computed once per type: blue as a Win32 color value written as a decimal string.
        /// </summary>
        static readonly string _defaultColor = FastColorTranslator.ToWin32(System.Drawing.Color.Blue).ToString();

        /// <summary>
        /// Color property for the space key background; unset values use the blue default.
        /// </summary>
        public SpaceBackroundColorForProperty()
            : base(PluginPropertyID, PluginPropertyType.Color, _defaultColor)
        {
        }
    }
}
