/*
 * Defines the header italic flag for chat documents as a Bool plugin property, whose default false
 * is stored as "False".
 */
using LanriNia.Communicator.PluginBase;
namespace LanriNia.Communicator.ChatPlugin.PluginProperties
{
	class HeaderIsItalic : PluginPropertyClass<IChatDocument>
	{
		public HeaderIsItalic()
			: base(HeaderIsItalic.PluginPropertyID, PluginPropertyType.Bool, false.ToString())
		{
		}

		public const string PluginPropertyID = "{E9A03EB2-CEBA-42f6-8E49-FD1DDADCDB30}";
	}
}
