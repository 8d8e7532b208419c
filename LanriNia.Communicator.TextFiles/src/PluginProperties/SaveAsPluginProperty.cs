/*
 * Declares a go-to-page plugin property for save-as with an empty default; no code in these files
 * reads it.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.TextFiles.PluginProperties
{
	class SaveAsPluginProperty : PluginPropertyClass<TextFilesPlugin>
		{
		public const string PluginPropertyID = "{A928216A-CF60-4992-A95F-E022329D84D2}";

		public SaveAsPluginProperty()
			: base(PluginPropertyID, PluginPropertyType.GoToPage, "")
			{
			}
		}
}
