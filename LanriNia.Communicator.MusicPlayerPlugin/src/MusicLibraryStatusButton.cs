/*
 * Plugin button type that labels the music library's current view. On update it writes the Albums,
 * Artists or Songs resource text into the button according to the list handler's DisplayState. In
 * the setup view it shows a fixed state label with the normal text locked.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    //Class that represents the status field
    class MusicLibraryStatusButton : PluginButtonTypeClass<MusicPlayerDocument>
    {
        //This ID is the id that the note mate is identified by from the note mate software
        public static string ButtonTypeID
        {
            get
            {
                return "{AC402D0C-1F5F-4b5d-ABBD-B62FCDAF94FC}";
            }
        }

        //Constructor
        public MusicLibraryStatusButton()
            : base(ButtonTypeID, Properties.MusicPlayerResources.MusicLibraryStatusButtonName,
                                  Properties.MusicPlayerResources.MusicLibraryStatusButtonInfo,
                                  Properties.MusicPlayerResources.ButtonGroupName,
                                  Properties.MusicPlayerResources.ButtonTypeMusicLibSubGroup)
        {
        }

        //How this button shall be updated
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // The state is read from the library list handler each time, so the label follows the
            // view as it is switched. Any state other than these three leaves the text as it was.
            if (Document.MusicLibaryListViewHandler.State == DisplayState.Album)
            {
                button.TextObject.Text = Properties.MusicPlayerResources.Albums;
            }
            else if (Document.MusicLibaryListViewHandler.State == DisplayState.Artist)
            {
                button.TextObject.Text = Properties.MusicPlayerResources.Artists;
            }
            else if (Document.MusicLibaryListViewHandler.State == DisplayState.Song)
            {
                button.TextObject.Text = Properties.MusicPlayerResources.Songs;
            }
        }

        /// <summary>
        /// Uses the MusicLibraryShowState resource rather than the button name as the setup text. A
        /// button that is not found is skipped.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = Properties.MusicPlayerResources.MusicLibraryShowState;
                button.LockNormalText = true;
            }
        }
    }
}
