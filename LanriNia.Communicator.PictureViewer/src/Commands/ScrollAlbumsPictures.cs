/*
 * Scroll command for the pictures of the current album: requests go to the current album's own
 * scroll state for the current display document, and the registered button types are redrawn
 * afterwards. When no album is current, nothing scrolls and false is returned.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class ScrollAlbumsPictures : DetailedScrollCommand<PictureViewerDocument>
    {
        public const string CommandID = "{821E3B72-DC94-4fef-AF31-1953D50A4492}";

        public ScrollAlbumsPictures()
            : base( CommandID,
                    Properties.Resources.CommandScrollAlbumPicturesName,
                    Properties.Resources.CommandScrollAlbumPicturesDescription,
                    Properties.Resources.PluginName,
                    Properties.Resources.SelectedAlbumPicturesSubGroup )
        {
            // Button types refreshed after scrolling; the scroll view button type returned below
            // is one of them.
            _idsToRefresh.Add( "{4F3A8153-F49D-4059-9AF8-115523807092}" );
            _idsToRefresh.Add( "{8C9B20AD-34AF-4d7a-9CE7-5DCE40B2CBBD}" );

            _idsToRefresh.Add( "{6D21B7E5-FC7F-4f88-8BC3-B3957F718CF5}" );
            _idsToRefresh.Add( "{77A69B03-E840-4ec7-AEC8-0C3D18F3132D}" );
            _idsToRefresh.Add( "{321BF59C-6DE0-44cc-9C82-B53F282133CF}" );
            _idsToRefresh.Add( "{6A168856-09EA-403d-8A58-3B7CF1238FD1}" );
            _idsToRefresh.Add( "{0C33B472-F1D5-49b5-AB4F-757658C932E1}" );
        }


        protected override string GetScrollViewButtonID()
        {
            return "{6D21B7E5-FC7F-4f88-8BC3-B3957F718CF5}";
        }

        protected override bool SetScrolling(ScrollType type, int custom, int buttonCount) 
        {
            // The album is read on each call, so scrolling applies to whichever album is current
            // at that moment.
            PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
            if ( album != null ) return album.SetScrolling( type, custom, buttonCount, Plugin.DisplayDocument );
            return false;
        }
    }
}
