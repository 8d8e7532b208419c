/*
 * Page setting that the executor reads from the first board item drawn and navigates to on a win,
 * taking precedence over the popup page.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Fiver.Properties;

namespace LanriNia.Communicator.Fiver.PluginProperties
{
    class PropertyVictoryPage : PluginPropertyClass<FiverPlugin>
    {
        public const string PluginPropertyID = "{D6572704-2E11-49df-9659-A12224C7D712}";

		#region Constructors

		public PropertyVictoryPage()
            : base(PluginPropertyID, PluginPropertyType.Page, string.Empty)
		{
		}
		#endregion
    }
}
