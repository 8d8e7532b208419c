/*
 * Defines the chat document's header font setting as a String plugin property, identified by its
 * GUID constant.
 */
using LanriNia.Communicator.PluginBase;
namespace LanriNia.Communicator.ChatPlugin.PluginProperties
{
	class HeaderFont : PluginPropertyClass<IChatDocument>
	{
		public HeaderFont()
			: base(HeaderFont.PluginPropertyID, PluginPropertyType.String, "")
		{
		}

		public const string PluginPropertyID = "{6A5CC054-40B0-4e90-9A64-79BA80E77661}";
	}
}
