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
    public class BackspaceBackgroundColorForProperty : PluginPropertyClass<KeyboardDocument>
    {
        /// <summary>
        /// ID for the plug-in property used to set button colors.
        /// </summary>
        public const string PluginPropertyID = @"{8E270EF5-F282-4716-ADA0-DC1FEB23C970}";
        /// <summary>
        /// The default is computed once per type: blue converted to a Win32 color value and stored
        /// as its decimal string.
        /// </summary>
        static readonly string _defaultColor = FastColorTranslator.ToWin32(System.Drawing.Color.Blue).ToString();

        /// <summary>
        /// Color property for the backspace background; unset values fall back to the blue default
        /// above.
        /// </summary>
        public BackspaceBackgroundColorForProperty()
            : base(PluginPropertyID, PluginPropertyType.Color, _defaultColor)
        {
        }
    }
}
