/*
 * Command for the music library list buttons that only records which item was pressed, as an index
 * into the whole list, without playing it. The index is the button's position on the page plus the
 * scroll page multiplied by the buttons on the active page. A separate play-selected command can
 * then act on that selection.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicLibarySelectItemCommand : PluginCommandClass<MusicPlayerDocument>
    {
        static public string CommandID
        {
            get { return "{E31B792E-749C-415e-9145-C905323DF7FD}"; }
        }

        public MusicLibarySelectItemCommand()
            : base(
            CommandID,
            MusicPlayerResources.MusicPlayerSelectItemCommandName,
            MusicPlayerResources.MusicPlayerSelectItemCommandInfo,
            MusicPlayerResources.MusicPlayerCommandGroupName,
            MusicPlayerResources.MusicLibrarySubGroup)
        {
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
                // Ignores presses from other button types, whose ListIndex would not refer to a
                // library list row.
                if (pressedButton.ButtonType.ButtonTypeID.Equals(MusicPlayerMusicLibaryListButtonType.ButtonTypeID))
                {
                    int buttonsPerPage = displayDocument.Display.ActivePage.GetHighestListIndexByType(MusicPlayerMusicLibaryListButtonType.ButtonTypeID) + 1;
                    // For example, 4 buttons per page on scroll page 2 with the second button
                    // (ListIndex 1) pressed gives index 1 + 2 * 4 = 9.
                    int index = pressedButton.ButtonType.ListIndex + (Document.MusicLibaryListViewHandler.ScrollLevel * buttonsPerPage);

                    // The document records the selection; unlike the click-to-play command,
                    // nothing is played here.
                    Document.SetMusicLibraryListSelectedItem(index);
                }
            }
        }
    }
}
