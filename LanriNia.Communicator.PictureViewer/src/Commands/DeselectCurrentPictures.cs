/*
 * Clears the picture selection in the picture browser by going through the browser's page handler
 * and its last filter.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;


namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class DeselectCurrentPictures : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{A0B62C81-9467-4dbd-98EA-A53A44762CEE}";

        public DeselectCurrentPictures()
            :base(CommandID, Resources.CommandDeselectCurrentPicturesName, Resources.CommandDeselectCurrentPicturesDescription,
                Resources.PluginName, Resources.PictureBrowserSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            // The handler is looked up by the plugin's browser name with an empty second argument.
            PageHandler handler = Document.GetPageHandler(((PictureViewerPlugin)Plugin).GetBrowserName(), "");
            // The cast throws InvalidCastException if the last filter is not a
            // PictureViewerFilter.
            PictureViewerFilter lastFilter = (PictureViewerFilter) handler.LastFilter;
            lastFilter.DeselectPictures();
        }
    }
}
