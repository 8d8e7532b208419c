/*
 * Declares a color plugin property for the GSM document under a fixed GUID. Its default is the
 * string form of Color.White converted by FastColorTranslator.ToWin32.
 */
using LanriNia.Communicator.PluginBase;
using System.Drawing;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.GSMPlugin.PluginProperties
{
    class FolderSelectedItemForegroundColorPluginProperty : PluginPropertyClass<GSMDocument>
    {
        /// <summary>
        /// This is stored as text because the base constructor receives the default value as a
        /// string.
        /// </summary>
        private static readonly string DefaultColor = FastColorTranslator.ToWin32(Color.White).ToString();

        public const string PluginPropertyID = "{45D114A4-FED0-4bb6-8C62-A2190D824A90}";

        public FolderSelectedItemForegroundColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Color, DefaultColor)
        { }
    }
}
