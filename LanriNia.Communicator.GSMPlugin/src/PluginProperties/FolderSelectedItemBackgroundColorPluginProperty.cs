/*
 * Declares a color plugin property for the GSM document under a fixed GUID. Its default is the
 * string form of the value FastColorTranslator.ToWin32 returns for three byte components.
 */
using LanriNia.Communicator.PluginBase;
using System.Drawing;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.GSMPlugin.PluginProperties
{
    class FolderSelectedItemBackgroundColorPluginProperty : PluginPropertyClass<GSMDocument>
    {
        /// <summary>
        /// This is computed once as a static field, because the base constructor takes the default
        /// as a string.
        /// </summary>
        private static readonly string DefaultColor = FastColorTranslator.ToWin32((byte)117, (byte)146, (byte)116).ToString();

        public const string PluginPropertyID = "{F52662A1-4C01-4bf9-9014-216CA8F80A54}";

        public FolderSelectedItemBackgroundColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Color, DefaultColor)
        { }
    }
}
