/*
 * Declares a color-picker plugin property for the selected background color, with the string "-1"
 * as its default value.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.TextFiles.PluginProperties
{
	class SelectedBGColorPluginProperty : PluginPropertyClass<TextFilesPlugin>
		{
		public const string PluginPropertyID = "{1B72D8D7-BA29-4724-AA62-5CEC732EEA4D}";

		public SelectedBGColorPluginProperty()
			: base(PluginPropertyID, PluginPropertyType.ColorPicker, "-1")
			{
			}
		}
}
