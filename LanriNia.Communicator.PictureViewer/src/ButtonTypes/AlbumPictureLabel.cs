/*
 * A list button type for the titles of the current album's pictures: the button at list position i
 * shows the title of the picture at UI index i of that album. It is hidden when there is no
 * current album or no picture at that position. Its selected state follows the album's own picture
 * selection, and any album change refreshes every button of this type.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PictureViewer.Properties;

using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class AlbumPictureLabel : ResetableMultiselectableList
    {

        public const string ButtonTypeID = "{4F3A8153-F49D-4059-9AF8-115523807092}";
       

        public AlbumPictureLabel(PictureViewerDocument document)
            : base(ButtonTypeID,
                Resources.ButtonTypeAlbumPictureLabelName,
                Resources.ButtonTypeAlbumPictureLabelDescription,
                Resources.PluginName,
                Resources.SelectedAlbumPicturesSubGroup)
        {
            IsList = true;
            Document = document;
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{0A52E616-0272-4613-ABC2-290C55849757}");
            Document.PictureLibrary.AlbumManager.OnAlbumChanged += AlbumManager_OnAlbumChanged;
        }

        /// <summary>
        /// Skipped until the plugin and its display document are set, because the refresh goes
        /// through the display document.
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
                PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
                if (album != null)
                {
                    // The picture is looked up inside the current album by the button's list
                    // position, with the display document passed to GetAtUi.
                    Picture selectedPicture = album.GetAtUi(button.ButtonType.ListIndex, Plugin.DisplayDocument);
                    if (selectedPicture != null)
                    {
                        button.Visible = true;
                        // The ellipsis is turned on only for text that is cut and not wrapped.
                        button.TextObject.WordEllipsis = !button.TextObject.WrapText && button.TextObject.CutText;
                        button.TextObject.Text = selectedPicture.Title;
                        return;
                    }
                }
                button.Visible = false;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // For example, ListIndex 0 gives this type's name followed by " 1".
                button.FixedSetupViewText = this.Name + " " + (button.ButtonType.ListIndex + 1).ToString();
                button.LockNormalText = true;
            }
        }

        protected override bool IsSelected(int index)
        {
            PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
            if (album != null)
            {
                Picture picture = album.GetAtUi(index, Document.DisplayDocument);
                // The selection is read from the album using the picture's ID; with no current
                // album or no picture at the index, the result is false.
                if (picture != null && album.IsPictureSelected(picture.ID))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
