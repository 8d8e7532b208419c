/*
 * A list button type that marks the active album: its button at list position i is visible only
 * while the album at index i is the album manager's current album. Any album change refreshes
 * every button of this type.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class AcitveAlbumIndicator : PluginButtonTypeClass<PictureViewerDocument>
    {

        public const string ButtonTypeID = "{A4D4F3E7-2204-4b24-9FE3-A1E69EBC532E}";

        public AcitveAlbumIndicator(PictureViewerDocument document)
            : base(ButtonTypeID,
                Resources.ButtonTypeSelectedAlbumIndicatorName, 
                Resources.ButtonTypeSelectedAlbumIndicatorDescription,
                Resources.PluginName,
                Resources.AlbumsSubGroup)
        {
            IsList = true;
            Document = document;
            Document.PictureLibrary.AlbumManager.OnAlbumChanged +=AlbumManager_OnAlbumChanged;
        }

        /// <summary>
        /// Album changes can arrive before the plugin or its display document is set, and those are
        /// skipped because the refresh goes through the display document.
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

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                PictureAlbum currentAlbum = Document.PictureLibrary.AlbumManager.CurrentAlbum;
                if (currentAlbum != null)
                {
                    // The button's list position selects the album it stands for; for example, a
                    // button at ListIndex 1 compares the album at index 1 with the current one.
                    PictureAlbum thisBTAlbum = Document.PictureLibrary.AlbumManager.GetAt(button.ButtonType.ListIndex, Plugin.DisplayDocument);
                    if (thisBTAlbum != null && thisBTAlbum == currentAlbum)
                    {
                        button.Visible = true;
                        return;
                    }
                    // The button is hidden when there is no current album or when this position
                    // holds a different album.
                    button.Visible = false;
                }
                else
                {
                    button.Visible = false;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The setup view shows the position counted from 1, so ListIndex 0 shows "1", and
                // the text is locked.
                button.FixedSetupViewText = (button.ButtonType.ListIndex + 1).ToString();
                button.LockNormalText = true;
            }
        }
    }
}
