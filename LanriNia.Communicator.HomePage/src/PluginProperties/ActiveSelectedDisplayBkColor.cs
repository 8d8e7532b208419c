using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.HomePage.PluginProperties
{
    /// <summary>
    /// Active selected display background color configurable property.
    /// </summary>
    internal class ActiveSelectedDisplayBkColor : PluginPropertyClass<HomePageDocument>
    {
        public const string PluginPropertyID = "{5793D368-B3BE-408F-A9B7-B5BA61D18894}";


        // Default bk color for preview button mode.
        private static readonly string _defaultColor = FastColorTranslator.ToWin32(190, 247, 106).ToString();

        /// <summary>
        /// Color property used for the active selected display background in preview button mode.
        /// </summary>
        public ActiveSelectedDisplayBkColor() : base(PluginPropertyID, PluginPropertyType.ptColor, _defaultColor)
        {
            
        }
    }

}
