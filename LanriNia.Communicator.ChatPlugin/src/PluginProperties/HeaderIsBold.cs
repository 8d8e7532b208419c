/*
 * Defines the header bold flag for chat documents as a Bool plugin property, whose default false
 * is stored as "False".
 */
using LanriNia.Communicator.PluginBase;
namespace LanriNia.Communicator.ChatPlugin.PluginProperties
{
	class HeaderIsBold : PluginPropertyClass<IChatDocument>
	{
		public HeaderIsBold()
			: base(HeaderIsBold.PluginPropertyID, PluginPropertyType.Bool, false.ToString())
		{
		}

		public const string PluginPropertyID = "{CE60169A-3436-4230-8F01-E23B866BE2E8}";
	}
}
