/*
 * Plugin button type that shows the album art for the item selected in the music library list. On
 * each update it reads the selection and the list's view state and asks the document for an art
 * path by album, artist or song. It sets that path as the stretched button picture when the file
 * exists, and with no selection it shows the document's no-cover picture. In the setup view the
 * button shows its fixed name.
 */
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    /// <summary>
    /// This is a button which displays the Album art of the selected song. 
    /// </summary>
    class MusicLibrarySelectedAlbumArt : PluginButtonTypeClass<MusicPlayerDocument>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{00C69DB3-26F7-4688-AFD9-1E61D616BBD4}";
            }
        }

        public MusicLibrarySelectedAlbumArt()
            : base(ButtonTypeID, Properties.MusicPlayerResources.MusicLibrarySelectedAlbumArtButtonName,
                                Properties.MusicPlayerResources.MusicLibrarySelectedAlbumArtButtonInfo,
                                Properties.MusicPlayerResources.ButtonGroupName,
                                Properties.MusicPlayerResources.ButtonTypeMusicLibSubGroup)
        {

        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // -1 means nothing is selected and leads to the no-cover picture in the else branch.
            int selectedItemInList = Document.MusicLibaryListViewHandler.SelectedItem;
            string picturePath = string.Empty;

            if (selectedItemInList != -1)
            {
                string textOnSelectedItem = Document.MusicLibaryListViewHandler.GetItemAtIndex(selectedItemInList);
                DisplayState state = Document.MusicLibaryListViewHandler.State;
                if (!string.IsNullOrEmpty(textOnSelectedItem))
                {
                    if (state == DisplayState.Album)
                    {
                        picturePath = Document.GetAlbumArtPath(textOnSelectedItem, GetPicturePathType.Album, true);
                    }
                    else if (state == DisplayState.Song)
                    {
                        // In song view the displayed text is swapped for the real song name from
                        // the list handler before the lookup with the Songs path type.
                        textOnSelectedItem = Document.MusicLibaryListViewHandler.GetRealSongNameAtIndex(selectedItemInList);
                        picturePath = Document.GetAlbumArtPath(textOnSelectedItem, GetPicturePathType.Songs, true);
                    }
                    else if (state == DisplayState.Artist)
                    {
                        picturePath = Document.GetAlbumArtPath(textOnSelectedItem, GetPicturePathType.Artist, true);
                    }

                    // A path to a missing file, a view state other than the three above, or empty
                    // item text leaves the button with the picture it already has.
                    if (File.Exists(picturePath))
                    {
                        button.Stretch = true;
                        button.PictureFileName = picturePath;
                    }
                }
            }
            else
            {
                button.Stretch = true;
                button.PictureFileName = Document.GetNoCoverPath();
            }
        }

        /// <summary>
        /// Sets a fixed text for the setup view and locks the normal text. A button that is not
        /// found is skipped.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = Properties.MusicPlayerResources.MusicLibrarySelectedAlbumArtButtonName;
                button.LockNormalText = true;
            }
        }
    }
}
