/*
 * Plugin button type that shows the cover of the album now playing. It asks the document for an
 * art path for Document.AlbumTitle and sets it as the stretched button picture, while the setup
 * view shows the button's name.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerAlbumArtButton : PluginButtonTypeClass<MusicPlayerDocument>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{701B6F31-0574-4e23-ABDD-EF1D552A413D}";
            }
        }

        public MusicPlayerAlbumArtButton()
            : base(ButtonTypeID, Properties.MusicPlayerResources.MusicPlayerAlbumArtButtonName,
                                 Properties.MusicPlayerResources.MusicPlayerAlbumArtButtonInfo, 
                                 Properties.MusicPlayerResources.ButtonGroupName,
                                 Properties.MusicPlayerResources.ButtonSubGroupSongInfoName)
        {

        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            string album = Document.AlbumTitle;
            // The lookup is keyed by the playing album's title with the Album path type.
            string coverPath = Document.GetAlbumArtPath(album, GetPicturePathType.Album, true);
            // Only a non-empty path replaces the picture; an empty result keeps whatever picture
            // the button already had.
            if (string.Compare(coverPath, string.Empty, false) != 0)
            {
                button.Stretch = true;
                button.PictureFileName = coverPath;
            }

        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = Properties.MusicPlayerResources.MusicPlayerAlbumArtButtonName;
                button.LockNormalText = true;
            }
        }
    }
}
