using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
	/// <summary>
	/// Represents the tool used to show the album of the currently playing song.
	/// </summary>
	class MusicPlayerCurrentlyPlayingAlbumButton : PluginButtonTypeClass<MusicPlayerDocument>
	{
        /// <summary>
        /// The unique button id.
        /// </summary>
        public static string ButtonTypeID
        {
            get
            {
                return "{A0138F15-08C7-4cd7-A37A-57FAD653BA11}";
            }
        }

        /// <summary>
        /// Type constructor.
        /// </summary>
        public MusicPlayerCurrentlyPlayingAlbumButton()
            : base(ButtonTypeID, MusicPlayerResources.CurrentlyPlayingAlbumButtonType, MusicPlayerResources.CurrentlyPlayingAlbumButtonTypeInfo, MusicPlayerResources.ButtonGroupName, MusicPlayerResources.PlayAlbumSubGroup)
		{
			DefaultCommands = new List<string>();

            DefaultCommands.Add(PlayAlbumCommand.CommandID);
		}

		/// <summary>
		/// Called when a <see cref="DisplayButton"/> using this ButtonType should be updated.
		/// </summary>
		/// <param name="buttonID">
		/// Object identifying the <see cref="DisplayButton"/> that should be updated.
		/// Pass the object to the ButtonID parameter of
		/// <see cref="IDisplay.GetButtonFromID"/>.
		/// </param>
		/// <param name="properties">
		/// Storage for DisplayButton specific parameters.
		/// </param>
		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
            // The display lookup runs before the null check below, so a missing button still
            // triggers the album-name query.
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            string currentAlbum = Document.GetCurrentAlbumName();

            if (button != null)
            {
                // An empty path means no art is known for the album; a non-empty path may still
                // name a file that is not on disk, which is checked next.
                string jpgFile = Document.GetAlbumArtPath(currentAlbum, GetPicturePathType.Album, false);

                if (string.Compare(jpgFile, string.Empty, false) != 0)
                {
                    if (System.IO.File.Exists(jpgFile))
                    {
                        // Stretch is only set on the picture branch; the text branches leave
                        // whatever value was there before.
                        button.Stretch = true;
                        button.PictureFileName = jpgFile;
                        // The text is cleared so the album name is not drawn over the cover art.
                        button.TextObject.Text = string.Empty;

                        return;
                    }
                    else
                    {
                        // Clearing the picture keeps the art of a previous album from staying on
                        // the button when the new one has none on disk.
                        button.PictureFileName = string.Empty;
                        button.TextObject.Text = currentAlbum;

                        return;
                    }
                }
                else
                {
                    // Same fallback as the missing-file branch: no picture, album name as text.
                    button.PictureFileName = string.Empty;
                    button.TextObject.Text = currentAlbum;
                }
            }
		}

        /// <summary>
        /// Called when the plugin is loaded and the configuration page for a <see cref="DisplayButton"/> that uses this PluginButtonType
        /// is loaded.
        /// </summary>
        /// <param name="buttonID">
        /// Object identifying the <see cref="DisplayButton"/> that should be updated.
        /// Pass the object to the ButtonID parameter of
        /// <see cref="IDisplay.GetButtonFromID"/>.
        /// </param>
        /// <param name="properties">
        /// Storage for DisplayButton specific parameters.
        /// </param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // The setup view shows a fixed label instead of a live album name, and locking the
                // normal text keeps it from being edited there.
                button.FixedSetupViewText = MusicPlayerResources.CurrentAlbum;
                button.LockNormalText = true;
            }
        }
    }
}
