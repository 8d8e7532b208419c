/*
 * Shows, on a single button, the creation date of the current album's most selected picture, and
 * hides the button when there is nothing to show. Every album change refreshes all buttons of this
 * type through the button type handler, once the plugin and its display document are set. The
 * setup view shows the type name alone.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class AlbumSelectedPictureCreated : PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{DDE13453-40FF-4e69-BE99-D9FF9A82C480}";
        public AlbumSelectedPictureCreated(PictureViewerDocument document)
            : base(ButtonTypeID, Resources.ButtonTypeAlbumSelectedPictureCreated, Resources.ButtonTypeAlbumSelectedPictureCreatedDescription, Resources.PluginName, Resources.SelectedAlbumSelectedPictureSubGroup)
        {
            Document = document;
            Document.PictureLibrary.AlbumManager.OnAlbumChanged += AlbumManager_OnAlbumChanged;
           
            
            
        }

        void AlbumManager_OnAlbumChanged(object sender, EventArgs e)
        {
            // Ignores album changes until the plugin and its display document exist.
            if (Plugin == null || Plugin.DisplayDocument == null) return;
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID); 
        }

        public override void UpdateButton(int buttonID , List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
                if (album != null)
                {
                    // Takes the most selected picture rather than a list position, so one button
                    // follows the selection.
                    Picture pic = album.GetMostSelected();
                    // The date is shown only when the picture from GetMostSelected is also marked
                    // selected in the album; otherwise the code falls through to hiding the
                    // button.
                    if (pic != null &&  album.IsPictureSelected(pic.ID))
                    {
                        // An ellipsis is used only when the text neither wraps nor is left uncut.
                        button.TextObject.WordEllipsis = !button.TextObject.WrapText && button.TextObject.CutText;
                        button.TextObject.Text = pic.Created.ToShortDateString();
                        // Visibility is set after the text, so the button appears with the new
                        // date already in place.
                        button.Visible = true;
                        return;
                    }
                }
                // Reached with no current album, no most selected picture, or one that is not
                // selected.
                button.Visible = false;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // A fixed label with no number, since only one button shows this value.
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
    }
}
