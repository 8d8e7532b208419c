/*
 * Declares a go-to-page plugin property for the open-file step; its empty default makes
 * OpenCommand open the OpenFile.cdd popup instead.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.TextFiles.PluginProperties
{
	class OpenFilePluginProperty : PluginPropertyClass<TextFilesPlugin>
		{
		public const string PluginPropertyID = "{24FE30B3-B63E-432f-8F9C-9330F687C291}";

		public OpenFilePluginProperty()
			: base(PluginPropertyID, PluginPropertyType.GoToPage, "")
			{
			}
		}
}
