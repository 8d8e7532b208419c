/*
 * Shows one album per list button, using the first picture of that album as the button's picture.
 * A button is hidden when GetAt finds no album for its position. Album changes refresh every
 * button of this type through the button type handler, once the plugin and its display document
 * exist. Through IsSelected, the base class highlights the entry whose album is the current album.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class AlbumPreviewItem : ResetableMultiselectableList
    {
        public const string ButtonTypeID = "{5BEA0460-59D3-4b10-AE4F-F93C9E8837EF}";
        public AlbumPreviewItem(PictureViewerDocument document)
            : base(ButtonTypeID,Resources.ButtonTypeAlbumPreviewName , Resources.ButtonTypeAlbumPreviewDescription, Resources.PluginName, Resources.AlbumsSubGroup)
        {
            Document = document;
            Document.PictureLibrary.AlbumManager.OnAlbumChanged+=AlbumManager_OnAlbumChanged;
            DefaultCommands = new List<string>();
            // Differs from the default command that the picture item types share.
            DefaultCommands.Add("{C6B2D3EB-EA97-435a-A7C4-EAE30D62EFF5}");
           
            
            IsList = true;

        }

        void AlbumManager_OnAlbumChanged(object sender, EventArgs e)
        {
            // Album changes that arrive before the plugin or its display document is set are
            // ignored.
            if (Plugin == null || Plugin.DisplayDocument == null)
                return;
            
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // Here ListIndex picks an album from the album manager, not a picture within the
                // current album.
                PictureAlbum album = Document.PictureLibrary.AlbumManager.GetAt(button.ButtonType.ListIndex, Plugin.DisplayDocument);
                if (album != null)
                {
                    button.Visible = true;
                    // An empty album leaves url empty, so the button is given an empty picture
                    // file name.
                    string url = "";
                  
                    if (album.Count > 0)
                    {
                        // The picture at position 0 stands for the whole album.
                        url = album.GetAt(0).Path;
                    }
                    button.PictureFileName = url;

                   
                    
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
                // The label is the preview name and a one-based number: ListIndex 2 gives 3.
                button.FixedSetupViewText = Resources.ButtonTypeAlbumPreviewName + " " + (button.ButtonType.ListIndex + 1);
                button.LockNormalText = true;
            }
        }
        protected override bool IsSelected(int index)
        {
            PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
            if (album != null)
            {
                PictureAlbum at = Document.PictureLibrary.AlbumManager.GetAt(index, Document.DisplayDocument);
                // Compares references, so an entry is highlighted only when it is the same album
                // object the manager holds as current.
                if (at != null && at == album)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
