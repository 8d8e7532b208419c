/*
 * Command tied to the music library list buttons that turns a pressed button into an absolute
 * library index, records it as the selection, and plays the item named by the button's text. The
 * index comes from the button's position on the page plus the current scroll page multiplied by
 * the page size.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicLibaryListClickToPlayCommand : PluginCommandClass<MusicPlayerDocument>
    {
        static public string CommandID
        {
            get { return "{3F665407-7CA2-4bae-B3D2-A97E17CCC622}"; }
        }

        public MusicLibaryListClickToPlayCommand()
            : base(
            CommandID,
            MusicPlayerResources.MusicLibaryListClickCommandName,
            MusicPlayerResources.MusicLibaryListClickCommandInfo,
            MusicPlayerResources.MusicPlayerCommandGroupName,
            MusicPlayerResources.MusicLibrarySubGroup)
        {
            // Links the command to the library list button type so that it can be assigned to
            // those buttons.
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(MusicPlayerMusicLibaryListButtonType.ButtonTypeID);

            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {

            VSCommunicatorLib.DisplayDocument displayDocument = Document.DisplayDocument;
            VSCommunicatorLib.DisplayButton pressedButton = displayDocument.PressedButton;

            if (pressedButton != null)
            {
                if (pressedButton.ButtonType.ButtonTypeID.Equals(MusicPlayerMusicLibaryListButtonType.ButtonTypeID))
                {
                    // As in the display handler, the highest list index plus one is the number of
                    // list buttons on the active page.
                    int buttonsPerPage = displayDocument.Display.ActivePage.GetHighestListIndexByType(MusicPlayerMusicLibaryListButtonType.ButtonTypeID) + 1;
                    // For example, with 5 buttons per page, scroll level 3 and ListIndex 2, the
                    // selected index is 2 + 3 * 5 = 17.
                    int index = pressedButton.ButtonType.ListIndex + (Document.MusicLibaryListViewHandler.ScrollLevel * buttonsPerPage);

                    Document.SetMusicLibraryListSelectedItem(index);

                    // Plays by the button's shown text rather than by index, so the result depends
                    // on what that button currently displays.
                    Document.PlayItemFromLibary(pressedButton.TextObject.Text);
                    
                }
            }
        }
    }
}
