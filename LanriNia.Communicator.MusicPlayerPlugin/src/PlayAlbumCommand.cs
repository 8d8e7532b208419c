using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    /// <summary>
    /// This class is a command which can be used to play the album which is playing on your computer 
    /// and is presented on the note mate. 
    /// </summary>
    class PlayAlbumCommand : PluginCommandClass <MusicPlayerDocument>
    {
        /// <summary>
        /// Passed to the base class as this command's identity.
        /// </summary>
        public static string CommandID
        {
            get
            {
                return "{024C9F01-D577-4709-88F4-22C6D5B4D107}";
            }
        }

        /// <summary>
        /// Default Constructor
        /// The base class need some information about the command.
        /// 
        /// </summary>
        public PlayAlbumCommand()
            : base(CommandID,
                   Properties.MusicPlayerResources.PlayAlbumCommandName,
                   Properties.MusicPlayerResources.PlayAlbumCommandInfo,
                   Properties.MusicPlayerResources.MusicPlayerCommandGroupName,
                   Properties.MusicPlayerResources.PlayAlbumSubGroup)
        {
            // Button-only, because Execute depends on which button was pressed.
            this.ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton pressedButton = Document.DisplayDocument.PressedButton;
            // Runs only when pressed from a currently-playing-album button. Any other button, or
            // none, is ignored.
            if (pressedButton != null &&
                pressedButton.ButtonType.ButtonTypeID.Equals(MusicPlayerCurrentlyPlayingAlbumButton.ButtonTypeID))
            {
                Document.PlayAlbumCurrentAlbumButtonClick();
            }

        }
    }
}
