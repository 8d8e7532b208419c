/*
 * Defines the highlight color for a selected contact in chat documents as a Color plugin property,
 * with Khaki as its default.
 */
using LanriNia.Communicator.PluginBase;
using System.Drawing;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.ChatPlugin.PluginProperties
{
    class SelectedContactColor : PluginPropertyClass<IChatDocument>
    {
        public SelectedContactColor()
            : base(SelectedContactColor.PluginPropertyID, PluginPropertyType.Color, _defaultColor )
        { }

        /// <summary>
        /// A static field is initialized before the first instance constructor runs, so the base
        /// call always receives Khaki's converted value as a string.
        /// </summary>
        private static readonly string _defaultColor = FastColorTranslator.ToWin32(Color.Khaki).ToString();

        public const string PluginPropertyID = "{EE7B88F4-6E0B-47a4-B45A-79404C16C8B3}";
    }
}
