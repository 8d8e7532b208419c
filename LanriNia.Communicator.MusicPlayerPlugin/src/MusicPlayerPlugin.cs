using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;
using LanriNia.Communicator.Utilities;
using System.IO;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    /// <summary>
    /// Plugin entry point. One MusicPlayerDocument is created here and shared by every command,
    /// button type and plugin property, so they all see the same player state.
    /// </summary>
    public class MusicPlayerPlugin:PluginClass
	{
        /// <summary>
        /// These IDs are compared against the notifyID passed to Notify, so they must match the
        /// values the host sends.
        /// </summary>
        private const int NotifyViewScrollButtonPressed = 1;
        private const int NotifyUserSettingsUpdated = 3;
        private const int NotifyColorSettingsChanged = 7;
        private const int NotifyPluginUpdated = 19;

        private readonly MusicPlayerDocument _document;
		public MusicPlayerPlugin()
		{
			ID = "{49A19A0E-2E00-49c6-909B-4DB3C5087A3B}";
            Name = MusicPlayerResources.PluginName;
			Description = MusicPlayerResources.MusicPlayerPluginDescription;
			_document = new MusicPlayerDocument();

			ConfigureText = MusicPlayerResources.MusicPlayerSettings;
			ShowConfigure = true;


			//Commands
		    Commands.Add(new MusicPlayerButtonPressCommand());
		    Commands.Add(new MusicPlayerListClickCommand());
            Commands.Add(new MusicLibaryListClickToPlayCommand());
            Commands.Add(new MusicLibaryClickToAddCommand());
            Commands.Add(new MusicPlayerEmptyPlayListCommand());
            Commands.Add(new MusicLibarySelectItemCommand());
            Commands.Add(new MusicLibaryPlaySelectedCommand());
            Commands.Add(new MusicLibaryAddSelectedItemCommand());
            Commands.Add(new MusicPlayerPlayListScrollCommand());
            Commands.Add(new MusicPlayerScrollMusicLibraryCommand());
            Commands.Add(new MusicPlayerVolumeCommand());
            Commands.Add(new MusicPlayerShowMusicLibInfoCommand());
            Commands.Add(new MusicPlayerAddAllSongsCommand());
            Commands.Add(new MusicPlayerLoadLibraryCommand());
            Commands.Add(new MusicPlayerPlayNextPrevAlbumCommand());
            Commands.Add(new PlayAlbumCommand());
		    Commands.Add(new ShowMusicPlayerSettingsDialogComand());
			// The foreach cast requires every entry in Commands to be a
			// PluginCommandClass<MusicPlayerDocument>; any other type throws InvalidCastException
			// here.
			foreach (PluginCommandClass<MusicPlayerDocument> command in Commands)
			{
				command.Plugin = this;
				command.Document = _document;
			}


			//ButtonTypes
		    ButtonTypes.Add(new MusicPlayerSongTimeButtonType());
            ButtonTypes.Add(new MusicPlayerSongNameButtonType());
            ButtonTypes.Add(new MusicPlayerAlbumTitleButtonType());
            ButtonTypes.Add(new MusicPlayerSongLengthButtonType());
            ButtonTypes.Add(new MusicPlayerArtistNameButtonType());
            ButtonTypes.Add(new MusicPlayerPlayListButtonType());
            ButtonTypes.Add(new MusicPlayerMusicLibaryListButtonType());
            ButtonTypes.Add(new MusicPlayerPlayListScollStatusButton());
            ButtonTypes.Add(new MusicLibraryListScollStatusButton());
            ButtonTypes.Add(new MusicLibraryStatusButton());
            ButtonTypes.Add(new MusicPlayerVolumeInfoButton());
            ButtonTypes.Add(new MusicPlayerAlbumArtButton());
            ButtonTypes.Add(new MusicLibrarySelectedAlbumArt());
            ButtonTypes.Add(new MusicPlayerSoundColumnButtonType());
            ButtonTypes.Add(new MusicPlayerCurrentlyPlayingAlbumButton());

			// Every button type added above must derive from
			// PluginButtonTypeClass<MusicPlayerDocument>, or this cast throws.
			foreach (PluginButtonTypeClass<MusicPlayerDocument> buttonType in ButtonTypes)
			{
				buttonType.Plugin = this;
				buttonType.Document = _document;
			}

			//PluginProperties
            PluginProperties.Add(new PropertyMLibrarySelectedBorderColor());
            PluginProperties.Add(new PropertyPlayListSelectedBorderColor());
            PluginProperties.Add(new PropertyMusicLibraryDefaultMode());
            PluginProperties.Add(new PropertySelectedBorderThicness());
            PluginProperties.Add(new PropertyPlayListSelectedBGColor());
            PluginProperties.Add(new PropertyMLibrarySelectedBGColor());

			// Every plugin property must derive from PluginPropertyClass<MusicPlayerDocument>, or
			// this cast throws.
			foreach (PluginPropertyClass<MusicPlayerDocument> prop in PluginProperties)
			{
				prop.Plugin = this;
				prop.Document = _document;
			}



		}

        public override string PluginPropertiesText
        {
            get
            {
                return MusicPlayerResources.PluginPropertiesText;
            }
        }
        #region Overrides

        private string GetSettingsPath()
        {
            // The trailing backslash lets callers append a file name directly, as UserSettings
            // does with "user.config".
            return DisplayDocument.Application.ActiveUser.GetDefaultFolder(UserFolder.DefaultFolder_Plugins) + "\\Music Player\\";
        }


        /// <summary>
        /// Shows the configuration dialog.
        /// </summary>
        public override void ShowConfigureDialog()
        {
            MusicPlayerSettingsDialog dialog = new MusicPlayerSettingsDialog(_document);
            dialog.ShowDialog();
        }



        /// <summary>
        /// The three ref lists are passed to the dialog, and the method returns true only when the
        /// dialog closes with OK.
        /// </summary>
        public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> _propertiesPage, 
            ref List<PluginPropertyValue> _propertiesDisplay, ref List<PluginPropertyValue> propertiesAllPages)
        {

            MusicPlayerPluginPropertiesDialog dialog = 
                new MusicPlayerPluginPropertiesDialog(DisplayDocument, this, ref _propertiesPage,
                 ref _propertiesDisplay, ref propertiesAllPages);
            
            System.Windows.Forms.DialogResult dialogResult = dialog.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
                return true;
            
            return false;

            

        }

        /// <summary>
        /// Occurs when the display document is set. The document should be active after this has been called. This will also be called when
        /// null is sent as the parameter. This should occur once in the execution of the plugin, unless the plugin is unloaded and loaded freuently.
        /// In most cases this method will only be called after construction, for one time loaded plugins.
        /// 
        /// <br/><br/>
        /// <b>NOTE: This method stops the runtime of the plugin, and should not be used to launch timers, or anything that 
        /// should be running. Instead use <see cref="IPlugin.Initialize"/> to perform these tasks.</b>
        /// </summary>
        /// <param name="displayDocument">The reference to the DisplayDocument in the Communicator. Can be null, if so ignore argument,
        /// perform a close, and set local DisplayDocument variables to null. They are obsolate.
        /// </param>
        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            // Close runs while _document still refers to the old display document, which is
            // replaced only afterwards. Init runs only when a new, non-null document is attached.
            if (displayDocument == null)
                _document.Close();

            base.SetDisplayDocument(displayDocument);

            _document.DisplayDocument = displayDocument;
			if(displayDocument != null)
				_document.Init();
        }




		/// <summary>
		/// Stops the running of the plugin, and it is also used to switch users. Even if the plugin switches users, this function is used.
		/// <br/><br/>
		/// <b>Note - This method must be called prior to a switch user if SetDisplayDocument is used</b>
		/// </summary>
		public override void PrepareSwitchUser()
		{
            if (DisplayDocument != null)
			{

                

                // The playlist is saved before it is emptied, so the saved copy holds the outgoing
                // user's songs.
                _document.SavePlayList();
                _document.EmptyPlayList();
                   _document.CloseForUserChange();

                
					
			}
		}

		/// <summary>
		/// This method is the same as initialize except this is 
		/// called only when the user changes.
		/// </summary>
		/// <param name="name">The name of the new user</param>
		public override void UserLoggedIn(string name)
		{

            // The settings directory is pointed at the new user's folder first, and then the
            // playlist and library are reloaded.
            SetUserSettingsDirectory();
            _document.LoadPlayListFromFile();
            _document.ResetLibrary();
			

		}



		public override void Notify(int notifyID, string extraInformation)
		{

			// A view scroll button resets both lists to the top. A selected item of -1 clears the
			// library selection.
			if (notifyID == NotifyViewScrollButtonPressed)
			{
                _document.MusicLibaryListViewHandler.ScrollLevel = 0;
                _document.MusicLibaryListViewHandler.SelectedItem = -1;
				_document.PlayListViewHandler.PlayListScrollLevel = 0;

			}
			else if (notifyID == NotifyUserSettingsUpdated)
			{
				
				// Clearing these flags makes the list button types read their colors from the
				// properties again on their next update.
				if (_document.PlayListColorInitialized || _document.MusicListColorIsInitialized)
				{
					_document.MusicListColorIsInitialized = false;
					_document.PlayListColorInitialized = false;

				}
			}
			else if(notifyID == NotifyPluginUpdated)
            {
                if (_document.PlayListColorInitialized || _document.MusicListColorIsInitialized)
                {
                    _document.MusicListColorIsInitialized = false;
                    _document.PlayListColorInitialized = false;

                }
            }
            else if (notifyID == NotifyColorSettingsChanged)
            {
                // A color change also clears DefaultLibraryContentRed, in addition to the two
                // color flags.
                if (_document.PlayListColorInitialized || _document.MusicListColorIsInitialized || _document.DefaultLibraryContentRed)
                {
                    _document.MusicListColorIsInitialized = false;
                    _document.PlayListColorInitialized = false;
                    _document.DefaultLibraryContentRed = false;

                }


            }
		    
		    // This runs after every notification, including unknown IDs. It requires
		    // _document.DisplayDocument to be non-null, and it stops music whenever the display is
		    // not in run view.
		    if (_document.DisplayDocument.RunView == false)
            {
                if (_document.GetIsAudioPlayerInitialized())
                {
                    _document.StopMusic();
                }
            }

		}
        #endregion

        /// <summary>
        /// Sets the directory for the users settings' for plugins.
        /// </summary>
        private void SetUserSettingsDirectory()
        {
            string path = GetSettingsPath();
            if (Directory.Exists(path))
            {
                Settings.Default.SetDirectory(path);
            }
            else
            {
                // If the folder cannot be created, the error is shown, but the directory and Path
                // are still set to this path.
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception e)
                {
                    Utilities.ExceptionHandler.ShowException(e);
                }

                Settings.Default.SetDirectory(path);

            }

            Settings.Default.Path = path;
        }

        public override List<PluginUserSetting> UserSettings()
        {

            // Returns null, not an empty list, when there is no display document or no user.config
            // file yet.
            if (DisplayDocument != null)
            {


                List<PluginUserSetting> settings = new List<PluginUserSetting>();
                PluginUserSetting setting = new PluginUserSetting(MusicPlayerResources.MusicPlayerUserSettingsName,
                        MusicPlayerResources.MusicPlayerUserSettingsDescription, (int)ExportSettingsType.ApplicationSettings);

                string settingsFile = GetSettingsPath() + "user.config";
                if (File.Exists(settingsFile))
                {
                    setting.AddUserSettingsPath(settingsFile, false, false);
                }

                if (setting.GetUserSettingsCount() > 0)
                {
                    settings.Add(setting);
                    return settings;
                }
                return null;
            }
            return null;
        }

	}
}
