/*
 * Button type that shows the album title held by the document when updated, and a fixed label from
 * the resources in the setup view.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerAlbumTitleButtonType : PluginButtonTypeClass<MusicPlayerDocument>
    {
        public static string ButtonTypeID
        {
            get { return "{60C20035-0E19-410e-82F7-1F9509BDEDE9}"; }
        }

        public MusicPlayerAlbumTitleButtonType()
            : base(
            ButtonTypeID,
            MusicPlayerResources.MusicPlayerAlbumTitleButtonName,
            MusicPlayerResources.MusicPlayerAlbumTitleButtonInfo,
            MusicPlayerResources.ButtonGroupName,
            MusicPlayerResources.ButtonSubGroupSongInfoName)
        {
        }

        /// <summary>
        /// Writes the document's current AlbumTitle into the button text; this is redrawn only when
        /// the host asks this button type to update.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            // Unlike the setup view, this method does not check the button for null before using
            // it.
            displayButton.TextObject.Text = Document.AlbumTitle;
        }

        /// <summary>
        /// Shows a fixed label instead of live data while the page is being edited.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton displayButton = 
                Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            
                if (displayButton != null)
                {
                    displayButton.FixedSetupViewText =
                        //the id of the string in the language file 
                        MusicPlayerResources.AlbumTitle;

                    // Keeps the setup label fixed so that it does not become editable normal text.
                    displayButton.LockNormalText = true;
                }
            
        }
    }
}
