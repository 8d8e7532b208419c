/*
 * Command that calls SelectOnlyPictures on the last filter of the plugin's picture browser, found
 * through the page handler for the browser's name. That filter must be a PictureViewerFilter,
 * since the cast otherwise throws InvalidCastException.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class SelectCurrentPictures : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{5F87A15C-4A3B-4732-A8C2-0B44B955AC4A}";

        public SelectCurrentPictures()
            : base( CommandID,
                    Properties.Resources.CommandSelectCurrentPicturesName,
                    Properties.Resources.CommandSelectCurrentPicturesDescription,
                    Properties.Resources.PluginName,
                    Properties.Resources.PictureBrowserSubGroup )
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            PageHandler handler = Document.GetPageHandler( ((PictureViewerPlugin)Plugin).GetBrowserName(), "" );
            ((PictureViewerFilter)handler.LastFilter).SelectOnlyPictures();
        }
    }
}
