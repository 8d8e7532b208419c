/*
 * Popup page setting read the same way, opened on a win only when no victory page is set.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Fiver.Properties;

namespace LanriNia.Communicator.Fiver.PluginProperties
{
    class PropertyVictoryPopupPage : PluginPropertyClass<FiverPlugin>
    {
        public const string PluginPropertyID = "{47890D32-5625-4fb4-9773-62FF3E48F75D}}";

        #region Constructors

        public PropertyVictoryPopupPage()
            : base(PluginPropertyID, PluginPropertyType.Page, string.Empty)
        {
        }
        #endregion
    }
}
