/*
 * Defines the chat document's date display flag as a Bool plugin property, whose default true is
 * stored as "True".
 */
using LanriNia.Communicator.PluginBase;
namespace LanriNia.Communicator.ChatPlugin.PluginProperties
{
	class UseDate : PluginPropertyClass<IChatDocument>
	{
		public UseDate()
			: base(UseDate.PluginPropertyID, PluginPropertyType.Bool, true.ToString())
		{
		}

		public const string PluginPropertyID = "{48CE8473-9F9B-47c7-A7C4-85E1C7636FAB}";
	}
}
