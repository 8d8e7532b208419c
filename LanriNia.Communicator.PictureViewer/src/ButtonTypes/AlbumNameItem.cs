/*
 * A list button type for album names: the button at list position i shows the name of the album at
 * index i and is hidden when no album is there. It counts as selected when that album is the
 * current album. Any album change refreshes every button of this type, and each new button gets
 * one default command.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PictureViewer.Properties;

using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class AlbumNameItem : ResetableMultiselectableList
    {

        public const string ButtonTypeID = "{D3890AC3-E451-4ead-A22A-07CDBFE9B22C}";

        public AlbumNameItem(PictureViewerDocument document)
            : base(ButtonTypeID,
                Resources.ButtonTypeAlbumNameName,
                Resources.ButtonTypeALbumNameDescription,
                Resources.PluginName,
                Resources.AlbumsSubGroup)
        {
            Document = document;
            Document.PictureLibrary.AlbumManager.OnAlbumChanged += AlbumManager_OnAlbumChanged;
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{C6B2D3EB-EA97-435a-A7C4-EAE30D62EFF5}");
            IsList = true;
        }

        /// <summary>
        /// Skipped until the plugin and its display document are set, since the refresh goes
        /// through the display document's application.
        /// </summary>
        private void AlbumManager_OnAlbumChanged(object sender, System.EventArgs e)
        {
            if (Plugin == null || Plugin.DisplayDocument == null)
            {
                return;
            }
            IButtonTypeHandler bthandler = Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler;
            bthandler.UpdateButtonsByType(ButtonTypeID);
        }
        
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                PictureAlbum album = Document.PictureLibrary.AlbumManager.GetAt(button.ButtonType.ListIndex, Plugin.DisplayDocument);
                if (album != null)
                {
                    button.Visible = true;
                    // The ellipsis is turned on only for text that is cut and not wrapped.
                    button.TextObject.WordEllipsis = !button.TextObject.WrapText && button.TextObject.CutText;
                    button.TextObject.Text = album.Name;
                    return;
                }
                button.Visible = false;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // For example, ListIndex 2 gives this type's name followed by " 3".
                button.FixedSetupViewText = this.Name + " " + (button.ButtonType.ListIndex + 1).ToString(); ;
                button.LockNormalText = true;
            }
        }
        
        protected override bool IsSelected(int index)
        {
            PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
            if (album != null)
            {
                // The index here is a list position, and it counts as selected only when the album
                // at that position is the current album; with no current album, nothing is
                // selected.
                PictureAlbum other = Document.PictureLibrary.AlbumManager.GetAt(index, Document.DisplayDocument);
                if (other != null && other == album)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
