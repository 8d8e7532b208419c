/*
 * Asks the picture document to search for new files, with no dialog and no stored settings.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class SearchForNewFiles : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{37F1BEBB-0E94-429a-B332-AD5699A6E295}";

        public SearchForNewFiles()
            : base(CommandID, Resources.CommandSearchForNewFilesName, Resources.CommandSearchForNewFilesDescription, Resources.PluginName, Resources.GeneralSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            // The properties list is ignored, so stored values have no effect on the search.
            this.Document.SearchForNewFiles();
        }
    }
}
