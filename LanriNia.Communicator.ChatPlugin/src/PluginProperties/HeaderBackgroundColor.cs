/*
 * Defines the chat document's header background color setting as a Color plugin property, with
 * "-1" as its default string.
 */
using LanriNia.Communicator.PluginBase;
namespace LanriNia.Communicator.ChatPlugin.PluginProperties
{
	class HeaderBackgroundColor : PluginPropertyClass<IChatDocument>
	{
		public HeaderBackgroundColor()
			: base(HeaderBackgroundColor.PluginPropertyID, PluginPropertyType.Color, "-1")
		{
		}

		public const string PluginPropertyID = "{5761D462-C082-428e-8853-E460A7E7B719}";
	}
}
