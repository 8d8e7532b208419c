/*
 * Declares a color-picker plugin property for the selected border color. Its default is red,
 * converted once by FastColorTranslator.ToWin32 into a number and kept as that number's string in
 * a static field shared by all instances.
 */
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.TextFiles.PluginProperties
{
	class SelectedBorderColorPluginProperty : PluginPropertyClass<TextFilesPlugin>
		{
		public const string PluginPropertyID = "{E53D3950-D123-42e2-9480-C509D05967A3}";

		private static readonly string _defaultColor = FastColorTranslator.ToWin32(Color.Red).ToString();

		public SelectedBorderColorPluginProperty()
			: base(PluginPropertyID, PluginPropertyType.ColorPicker, _defaultColor)
			{
			}
		}
}
