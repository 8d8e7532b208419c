/*
 * Command for the playlist buttons that maps a pressed button to an absolute playlist index, plays
 * that entry and then redraws the playlist buttons. The index uses the playlist view's own scroll
 * level, not the music library list's.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerListClickCommand : PluginCommandClass<MusicPlayerDocument>
    {
        static public string CommandID
        {
            get { return "{7B4908D2-5A59-43c0-B338-2EEF4D8E0BC9}"; }
        }

        public MusicPlayerListClickCommand()
            : base(
            CommandID,
            MusicPlayerResources.MusicPlayerPlaylistClickToPlayCommandName,
            MusicPlayerResources.MusicPlayerPlaylistClickToPlayCommandInfo,
            MusicPlayerResources.MusicPlayerCommandGroupName,
            MusicPlayerResources.PlayListSubGroup)
        {
            ConnectedButtonTypeIDs = new List<string>();
            // Linked to the playlist button type, not to the library list button type used by the
            // library commands.
            ConnectedButtonTypeIDs.Add(MusicPlayerPlayListButtonType.ButtonTypeID);

            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {

            VSCommunicatorLib.DisplayDocument displayDocument = Document.DisplayDocument;
            VSCommunicatorLib.DisplayButton pressedButton = displayDocument.PressedButton;

            if (pressedButton != null)
            {
                // Only playlist buttons have a ListIndex that refers to a playlist row.
                if (pressedButton.ButtonType.ButtonTypeID.Equals(MusicPlayerPlayListButtonType.ButtonTypeID))
                {
                    // Counts playlist buttons on the active page, which can differ from the number
                    // of library list buttons.
                    int buttonsPerPage = displayDocument.Display.ActivePage.GetHighestListIndexByType(MusicPlayerPlayListButtonType.ButtonTypeID) + 1;
                    // For example, 6 buttons per page on playlist scroll page 1 with ListIndex 3
                    // gives index 3 + 1 * 6 = 9.
                    int index = pressedButton.ButtonType.ListIndex + (Document.PlayListViewHandler.PlayListScrollLevel * buttonsPerPage);

                    // Plays by position, unlike the library click command, which plays by the
                    // button's text.
                    Document.PlayAtIndex(index);

                    //do a reload here
                    displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(MusicPlayerPlayListButtonType.ButtonTypeID);
                }
            }
        }
    }
}
