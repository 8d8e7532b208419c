/*
 * Scroll command for the album list: scroll requests go to the library's AlbumManager for the
 * current display document, and the registered button types are refreshed after scrolling. The
 * first registered type is also the one whose button shows the scroll view.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class ScrollAlbums : DetailedScrollCommand<PictureViewerDocument>
    {
        public const string CommandID = "{7D024332-E442-4e42-9BAE-B8454E3E59E3}";

        public ScrollAlbums()
            : base( CommandID,
                    Properties.Resources.CommandScrollAlbumsName,
                    Properties.Resources.CommandScrollAlbumsDescription,
                    Properties.Resources.PluginName,
                    Properties.Resources.AlbumsSubGroup )
        {
            // Button types redrawn after the album list scrolls.
            _idsToRefresh.Add( "{D3890AC3-E451-4ead-A22A-07CDBFE9B22C}" );
            _idsToRefresh.Add( "{5BEA0460-59D3-4b10-AE4F-F93C9E8837EF}" );
            _idsToRefresh.Add( "{33B951C8-3899-4542-9860-65374922E4ED}" );
        }

        protected override string GetScrollViewButtonID()
        {
            return "{D3890AC3-E451-4ead-A22A-07CDBFE9B22C}";
        }

        protected override bool SetScrolling(ScrollType type, int custom, int buttonCount)
        {
            // Returns the AlbumManager's result; the manager resizes its scroll state to the album
            // count before it scrolls.
            return Document.PictureLibrary.AlbumManager.SetScrolling( type, custom, buttonCount, Plugin.DisplayDocument );
        }
    }
}
