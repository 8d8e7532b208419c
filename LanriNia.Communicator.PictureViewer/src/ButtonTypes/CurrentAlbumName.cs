/*
 * Shows the current album's name on a display button and hides the button when no album is
 * current. The constructor hooks the album manager's change event so that all buttons of this type
 * are asked to update once a plugin and display document exist. In the setup view the type's own
 * name is shown instead of an album name.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class CurrentAlbumName : PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{9BAE75AF-E4ED-4224-9A94-BA06C8FC08E1}";

        public CurrentAlbumName(PictureViewerDocument document)
            :base(ButtonTypeID, Resources.ButtonTypeCurrentAlbumNameName, Resources.ButtonTypeCurrentAlbumNameDescription, Resources.PluginName, Resources.SelectedAlbumNameSubGroup)
        {
            Document = document;
            Document.PictureLibrary.AlbumManager.OnAlbumChanged += 
                new AlbumChangedEventHandler(AlbumManager_OnAlbumChanged);
        }

        private void AlbumManager_OnAlbumChanged(object sender, EventArgs e)
        {
            if (Plugin == null || Plugin.DisplayDocument == null)
            {
                return;
            }
            
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;

                if (album != null)
                {
                    button.Visible = true;
                    // Ellipsis is turned on only when wrapping is off and the text is cut, so a
                    // long name in a single cut line ends in an ellipsis.
                    button.TextObject.WordEllipsis = !button.TextObject.WrapText && button.TextObject.CutText;
                    button.TextObject.Text = album.Name;
                    return;
                }

                // Reached only when no album is current.
                button.Visible = false;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
    }
}
