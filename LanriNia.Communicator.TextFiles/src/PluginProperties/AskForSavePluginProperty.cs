/*
 * Declares a go-to-page plugin property for the ask-for-save step; its empty default makes the
 * commands open the AskForSave.cdd popup instead.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.TextFiles.PluginProperties
{
	class AskForSavePluginProperty : PluginPropertyClass<TextFilesPlugin>
		{
		public const string PluginPropertyID = "{3EE76680-550F-4dc5-AC5F-166884190C58}";

		public AskForSavePluginProperty()
			: base(PluginPropertyID, PluginPropertyType.GoToPage, "")
			{
			}
		}
}
