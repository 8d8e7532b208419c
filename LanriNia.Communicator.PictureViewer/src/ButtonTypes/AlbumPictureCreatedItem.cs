/*
 * Fills a list of buttons with the creation dates of the current album's pictures, one picture per
 * button by its list position. A button is hidden when no picture is at that position. Each album
 * change makes the button type handler refresh all buttons of this type, which updates each one
 * through UpdateButtonAfterSelection. IsSelected lets the base class colour every entry whose
 * picture is selected in the album.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class AlbumPictureCreatedItem : ResetableMultiselectableList
    {
        /// <summary>
        /// The same ID is passed to the handler when album changes refresh the buttons.
        /// </summary>
        public const string ButtonTypeID = "{6A168856-09EA-403d-8A58-3B7CF1238FD1}";
        public AlbumPictureCreatedItem(PictureViewerDocument document)
            : base(ButtonTypeID, Resources.ButtonTypeAlbumPictureCreatedItem, Resources.ButtonTypeAlbumPictureCreatedItemDescription, Resources.PluginName, Resources.SelectedAlbumPicturesSubGroup)
        {
            Document = document;
            // Refreshes on album changes only; this type does not follow description edits.
            Document.PictureLibrary.AlbumManager.OnAlbumChanged += AlbumManager_OnAlbumChanged;
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{0A52E616-0272-4613-ABC2-290C55849757}");


            IsList = true;

        }

        void AlbumManager_OnAlbumChanged(object sender, EventArgs e)
        {
            // Skips the refresh until the plugin and its display document exist.
            if (Plugin == null || Plugin.DisplayDocument == null) return;
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }



        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
                if (album != null)
                {
                    // The button's ListIndex picks the picture, so ListIndex 3 shows the fourth
                    // picture position that GetAtUi reports for this display.
                    Picture pic = album.GetAtUi(button.ButtonType.ListIndex, Plugin.DisplayDocument);
                    if (pic != null)
                    {
                        button.Visible = true;

                        // An ellipsis is used only for text that does not wrap but is cut.
                        button.TextObject.WordEllipsis = !button.TextObject.WrapText && button.TextObject.CutText;
                        button.TextObject.Text = pic.Created.ToShortDateString();
                        
                        return;
                    }
                }
                // A missing current album or an empty position both end here and hide the button.
                button.Visible = false;
            }

        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // One-based label: ListIndex 1 is shown as the type name and 2.
                button.FixedSetupViewText = Name + " " + (button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }
        }
        protected override bool IsSelected(int index)
        {
            PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
            if (album != null)
            {
                // The picture is looked up through the document's display document here, whereas
                // the button update uses the plugin's.
                Picture at = album.GetAtUi(index, Document.DisplayDocument);
                if (at != null && album.IsPictureSelected(at.ID))
                {
                    return true;
                }
            }
            return false;
        }

    }
}
