/*
 * Defines the chat document's header display flag as a Bool plugin property, whose default false
 * is stored as "False".
 */
using LanriNia.Communicator.PluginBase;
namespace LanriNia.Communicator.ChatPlugin.PluginProperties
{
	class UseHeader : PluginPropertyClass<IChatDocument>
	{
		public UseHeader()
			: base(UseHeader.PluginPropertyID, PluginPropertyType.Bool, false.ToString())
		{
		}

		public const string PluginPropertyID = "{119BEDC6-358C-45f9-92B4-3B23217FFB5D}";
	}
}
