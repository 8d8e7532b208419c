/*
 * Shows, on each button of a list, the date the picture at that button's position in the current
 * album was added. A button with no picture to show is hidden. The constructor subscribes to album
 * changes, and each change asks the button type handler to refresh every button of this type,
 * which updates each button through UpdateButtonAfterSelection. IsSelected tells the base class
 * which entries to draw in the highlight colours, so several entries can be highlighted at once.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class AlbumPictureAddedItem : ResetableMultiselectableList
    {
        /// <summary>
        /// Used both when registering the type and when asking the handler to refresh every button
        /// of this type.
        /// </summary>
        public const string ButtonTypeID = "{321BF59C-6DE0-44cc-9C82-B53F282133CF}";
        public AlbumPictureAddedItem(PictureViewerDocument document)
            : base(ButtonTypeID, Resources.ButtonTypeAlbumPictureAddedItem, Resources.ButtonTypeAlbumPictureAddedItemDescription, Resources.PluginName, Resources.SelectedAlbumPicturesSubGroup)
        {
            Document = document;
            Document.PictureLibrary.AlbumManager.OnAlbumChanged += AlbumManager_OnAlbumChanged;
            DefaultCommands = new List<string>();
            // The added, created and description item types in this document all share this
            // default command.
            DefaultCommands.Add("{0A52E616-0272-4613-ABC2-290C55849757}");


            IsList = true;

        }

        void AlbumManager_OnAlbumChanged(object sender, EventArgs e)
        {
            // Album changes can arrive before the plugin or its display document is set, and then
            // nothing is refreshed.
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
                    // ListIndex is the button's place in the list, so ListIndex 0 asks GetAtUi for
                    // the first picture position on this display.
                    Picture pic = album.GetAtUi(button.ButtonType.ListIndex, Plugin.DisplayDocument);
                    if (pic != null)
                    {
                        button.Visible = true;

                        // Ellipsis is on only when WrapText is off and CutText is on.
                        button.TextObject.WordEllipsis = !button.TextObject.WrapText && button.TextObject.CutText;
                        button.TextObject.Text = pic.Added.ToShortDateString();

                        
                        return;
                    }
                }
                // Reached when there is no current album or GetAtUi gives null for this position.
                button.Visible = false;
            }
            
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The setup label counts from one: ListIndex 0 gives the type name followed by 1.
                button.FixedSetupViewText = Name + " " + (button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }
        }
        protected override bool IsSelected(int index)
        {
            PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
            if (album != null)
            {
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
