/*
 * Defines the display button type that shows the current song's play position, registered under a
 * fixed type id with names and groups taken from the plugin resources. MusicPlayerDocument asks
 * for buttons of this type to be refreshed, and UpdateButton then copies the document's
 * SongPosition into the button text; in setup view the button shows fixed resource text instead.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerSongTimeButtonType : PluginButtonTypeClass<MusicPlayerDocument>
    {
        public static string ButtonTypeID { get { return "{3D4196D8-CD27-4305-85C5-DF3498781015}"; } }

        public MusicPlayerSongTimeButtonType()
            : base(
                ButtonTypeID,
                Properties.MusicPlayerResources.MusicPlayerTimePositionButtonName,
                Properties.MusicPlayerResources.MusicPlayerTimePositionButtonDescription,
                Properties.MusicPlayerResources.ButtonGroupName,
                Properties.MusicPlayerResources.ButtonSubGroupSongInfoName
                )
        {
        }

        /// <summary>
        /// An empty SongPosition, which is set when the play list is empty or cleared, leaves the
        /// button text blank.
        /// </summary>
        public override void UpdateButton(int buttonID, System.Collections.Generic.List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            DisplayButton btn = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            btn.TextObject.Text = Document.SongPosition;          
        }

        /// <summary>
        /// Shows the resource placeholder text instead of a live time and sets LockNormalText; a
        /// button id with no matching button is ignored.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, System.Collections.Generic.List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            DisplayButton btn = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (btn != null)
            {
                btn.FixedSetupViewText = LanriNia.Communicator.MusicPlayerPlugin.Properties.MusicPlayerResources.SongTimePosition;// Get the song time position;
                btn.LockNormalText = true;
            }
        }
    }
}
