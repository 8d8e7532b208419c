/*
 * Button type that shows the current song's artist held by the document when updated, and a fixed
 * label from the resources in the setup view.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerArtistNameButtonType : PluginButtonTypeClass<MusicPlayerDocument>
    {
        public static string ButtonTypeID
        {
            get { return "{08D6A829-ACDB-454b-A4AD-BEBCDA4A9FCD}"; }
        }

        public MusicPlayerArtistNameButtonType()
            : base(
            ButtonTypeID,
            MusicPlayerResources.MusicPlayerArtistNameButtonName,
            MusicPlayerResources.MusicPlayerArtistNameButtonInfo,
            MusicPlayerResources.ButtonGroupName,
            MusicPlayerResources.ButtonSubGroupSongInfoName)
        {
        }

        /// <summary>
        /// Writes the document's SongArtist into the button text each time the host updates this
        /// button type.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            // Unlike the setup view, this method does not check the button for null before using
            // it.
            displayButton.TextObject.Text = Document.SongArtist;
        }

        /// <summary>
        /// Shows a fixed label in the setup view rather than the current artist.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton displayButton = 
                Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            
                if (displayButton != null)
                {
                    displayButton.FixedSetupViewText =
                        //the id of the string in the language file 
                        MusicPlayerResources.ArtistName;

                    // Keeps the setup label fixed so that it does not become editable normal text.
                    displayButton.LockNormalText = true;
                }
            
        }


    }
}
