/*
 * Defines the chat document's header text color setting as a Color plugin property, with "-1" as
 * its default string.
 */
using LanriNia.Communicator.PluginBase;
namespace LanriNia.Communicator.ChatPlugin.PluginProperties
{
	class HeaderForegroundColor : PluginPropertyClass<IChatDocument>
	{
		public HeaderForegroundColor()
			: base(HeaderForegroundColor.PluginPropertyID, PluginPropertyType.Color, "-1")
		{
		}

		public const string PluginPropertyID = "{A3C4B5E9-14DB-4938-BF13-1ECFF734442D}";
	}
}
