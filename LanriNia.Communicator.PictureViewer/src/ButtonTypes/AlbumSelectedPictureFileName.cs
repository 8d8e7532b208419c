using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    /// <summary>
    /// Button type that shows the title of the most selected picture in the current album, and
    /// hides itself when no album or no selected picture is available.
    /// </summary>
    class AlbumSelectedPictureFileName : PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{0B30B070-336D-4584-B5C8-93A7E8630E2A}";

        public AlbumSelectedPictureFileName(PictureViewerDocument document)
            : base(ButtonTypeID, Properties.Resources.ButtonTypeAlbumSelectedPictureFileName,
                                 Properties.Resources.ButtonTypeAlbumSelectedPictureFileNameDescription,
                                 Properties.Resources.PluginName,
                                 Properties.Resources.SelectedAlbumSelectedPictureSubGroup)
        {
            Document = document;
            // The handler stays attached for the lifetime of the document, so album changes keep
            // refreshing every button of this type.
            Document.PictureLibrary.AlbumManager.OnAlbumChanged += new AlbumChangedEventHandler(AlbumManager_OnAlbumChanged);
        }

        // Called when the current album changes.
        private void AlbumManager_OnAlbumChanged(object sender, EventArgs e)
        {
            // Album changes can arrive before the plugin or its display document is attached;
            // without this guard the refresh call would dereference null.
            if (Plugin == null || Plugin.DisplayDocument == null)
            {
                return;
            }

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                var album = Document.PictureLibrary.AlbumManager.CurrentAlbum;

                if (album != null)
                {
                    var picture = album.GetMostSelected();

                    // GetMostSelected can return a picture that is no longer selected, so the
                    // selection is checked again before its title is shown.
                    if (picture != null && album.IsPictureSelected(picture.ID))
                    {
                        // Put text on button.
                        button.TextObject.Text = picture.Title;

                        // Set the word ellipsis text attribute to make the ellipsis break on words instead of
                        // characters.
                        button.TextObject.WordEllipsis = (!button.TextObject.WrapText && button.TextObject.CutText);

                        button.Visible = true;
                        return;
                    }
                }
            }

            // Every path that does not show a title ends here, so a stale title never stays
            // visible.
            if (button != null)
            {
                button.Visible = false;
            }
        }

        /// <summary></b>Important:</b> Only update the button attempt of being too smart to save a few update calls might cause problems when buttons are initially instanced         
        /// on the inter-panel containers.
        /// </summary>
        /// <param name="buttonID">
        ///     The ID of the button that get's set up.
        /// </param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // The setup view always shows the type name, and locking the normal text keeps the
                // runtime title from overwriting it.
                button.FixedSetupViewText = Name;

                button.LockNormalText = true;
            }
        }
    }
}
