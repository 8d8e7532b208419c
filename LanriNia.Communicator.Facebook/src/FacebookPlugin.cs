/*
 * Builds one shared FacebookDocument and registers the plugin's commands, button types, variables
 * and plugin properties around it, giving each command and button type a reference back to this
 * plugin. Host callbacks then drive that document: SetDisplayDocument hands it the display, Notify
 * forwards mode changes, page open and close, resize, display close and variable changes, and
 * NotifyFromPlugin forwards picture uploads. UserLoggedIn points the settings store at the user's
 * documents folder, and UserSettings later looks for user.config there. Premium status and
 * program-language checks decide whether the configure option, the configure dialog and the user
 * settings are offered.
 */
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Commands;
using LanriNia.Communicator.Facebook.Commands.Browser;
using LanriNia.Communicator.Facebook.ButtonTypes.Album;
using LanriNia.Communicator.Facebook.ButtonTypes.Events;
using LanriNia.Communicator.Facebook.ButtonTypes.Events.Reply;
using LanriNia.Communicator.Facebook.ButtonTypes.FriendList;
using LanriNia.Communicator.Facebook.ButtonTypes.General;
using LanriNia.Communicator.Facebook.ButtonTypes.Notifications;
using LanriNia.Communicator.Facebook.ButtonTypes.Post;
using LanriNia.Communicator.Facebook.ButtonTypes.Profile;
using LanriNia.Communicator.Facebook.ButtonTypes.SearchFriends;
using LanriNia.Communicator.Facebook.ButtonTypes.SearchUsers;
using LanriNia.Communicator.Facebook.Forms;
using LanriNia.Communicator.Facebook.PluginProperties;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.Facebook.Variables;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;
using BrowserNavigate = LanriNia.Communicator.Facebook.Commands.Browser.BrowserNavigate;

namespace LanriNia.Communicator.Facebook
{
	public class FacebookPlugin : PluginClass
	{
		public const string SettingsFolder = "Facebook";

		/// <summary>
		/// Created before any command, button type or variable, because several of them take this
		/// single instance in their constructors and all of them share it.
		/// </summary>
		private readonly FacebookDocument _document;

		public FacebookPlugin() : base()
		{
			// Configure starts out visible; SetDisplayDocument may hide it once the display's
			// program language is known.
			this.ShowConfigure = true;
			this.ConfigureText = Properties.Resources.ConfigureLabelItem;

			// Set up core plugin properties
			this.ID = "{1B44FFD8-7A0A-4db4-A5FA-6E76BA8CD9D3}";
			this.Name = Properties.Resources.FacebookPluginName;
			this.DefaultVisible = false;
			this.Description = Properties.Resources.FacebookPluginDescription;

			// Create doc for use in buttons
			this._document = new FacebookDocument(this);

			// Add commands
			this.Commands.Add(new ScrollFriendsList());
			this.Commands.Add(new ScrollFriendsSearch());
			this.Commands.Add(new SetActiveUser());
			this.Commands.Add(new SetActivePost());
			this.Commands.Add(new PostListSetType());
			this.Commands.Add(new ScrollNotifications());
			this.Commands.Add(new ScrollPostList());
			this.Commands.Add(new ToggleLikeStatus());
			this.Commands.Add(new BeginWritingPost());
			this.Commands.Add(new SubmitPost());
			this.Commands.Add(new ScrollActivePost());
			this.Commands.Add(new ScrollAlbumThumbnails());
			this.Commands.Add(new SetLoggedInUserAsActiveUser());
			this.Commands.Add(new SetActiveAlbum());
			this.Commands.Add(new SetActiveAlbumFromPost());
			this.Commands.Add(new ScrollPictureThumbnails());
			this.Commands.Add(new SetActivePicture());
			this.Commands.Add(new ScrollEvents());
			this.Commands.Add(new SubmitStatus());
			this.Commands.Add(new ScrollCurrentPictureForward());
			this.Commands.Add(new ScrollCurrentPictureBackward());
			this.Commands.Add(new ScrollSearchUsers());
			this.Commands.Add(new EventRsvp());
			this.Commands.Add(new SetActiveEvent());
			this.Commands.Add(new GetMorePosts());
			this.Commands.Add(new ScrollProfileUserInfo());
			this.Commands.Add(new ScrollCurrentEventInfo());
			this.Commands.Add(new ScrollEventMembers());

			this.Commands.Add(new BrowserOpen());
			this.Commands.Add(new BrowserClose());
			this.Commands.Add(new AddRemoveFriend());
			this.Commands.Add(new ChooseForm());
			this.Commands.Add(new ScrollRequests());
			this.Commands.Add(new ConfirmOrIgnoreRequest());
			this.Commands.Add(new UrlSelector());
			this.Commands.Add(new BrowserNavigate());
			this.Commands.Add(new KeepMeLoggedIn());
			this.Commands.Add(new Login());
			this.Commands.Add(new ShowUserProfile());
			this.Commands.Add(new ShowSettings());

			// Set all command doc and plugin references
			foreach (PluginCommandClass<FacebookDocument> c in this.Commands)
			{
				// The foreach casts every entry to PluginCommandClass<FacebookDocument>, so any
				// other kind of command in Commands throws InvalidCastException here.
				c.Plugin = this;
				// Commands get the document by assignment after construction, unlike button types,
				// which take it in their constructors.
				c.Document = this._document;
			}

			// Add buttons
			this.ButtonTypes.Add(new PageName(this._document));
			// Each button type gets the shared document now; its Plugin reference is set in the
			// loop after the last Add.
			this.ButtonTypes.Add(new LoggedInAs(this._document));
			this.ButtonTypes.Add(new Browser(this._document));
			this.ButtonTypes.Add(new PostUserPictureItem(this._document));
			this.ButtonTypes.Add(new PostTextItem(this._document));
			this.ButtonTypes.Add(new PostLikeItem(this._document));
			this.ButtonTypes.Add(new PostNumCommentsItem(this._document));
			this.ButtonTypes.Add(new PostScrollStatus(this._document));
			this.ButtonTypes.Add(new ActivePostText(this._document));
			this.ButtonTypes.Add(new ActivePostUserPicture(this._document));
			this.ButtonTypes.Add(new PostPictureAttachment(this._document));
			this.ButtonTypes.Add(new PostBackgroundItem(this._document));
			this.ButtonTypes.Add(new PostBrowserActionAttachment(this._document));
			this.ButtonTypes.Add(new FriendListPicture(this._document));
			this.ButtonTypes.Add(new FriendListName(this._document));
			this.ButtonTypes.Add(new FriendListBackgroundItem(this._document));
			this.ButtonTypes.Add(new FriendListScrollStatus(this._document));
			this.ButtonTypes.Add(new SearchFriendsPicture(this._document));
			this.ButtonTypes.Add(new SearchFriendsName(this._document));
			this.ButtonTypes.Add(new SearchFriendsBackgroundItem(this._document));
			this.ButtonTypes.Add(new SearchFriendsScrollStatus(this._document));
			this.ButtonTypes.Add(new ProfilePicture(this._document));
			this.ButtonTypes.Add(new ProfileName(this._document));
			this.ButtonTypes.Add(new ProfileInfo(this._document));
			this.ButtonTypes.Add(new UpdateStatusButton(this._document));
			this.ButtonTypes.Add(new MutualFriendsHeader(this._document));
			this.ButtonTypes.Add(new AddOrRemoveFriend(this._document));
			this.ButtonTypes.Add(new ProfileButtonPicture(this._document));
			this.ButtonTypes.Add(new AlbumThumbnail(this._document));
			this.ButtonTypes.Add(new AlbumThumbsScrollStatus(this._document));
			this.ButtonTypes.Add(new PictureThumbnail(this._document));
			this.ButtonTypes.Add(new PictureThumbsScrollStatus(this._document));
			this.ButtonTypes.Add(new Picture(this._document));
			this.ButtonTypes.Add(new CurrentAlbumName(this._document));
			this.ButtonTypes.Add(new CurrentPictureCaption(this._document));
			this.ButtonTypes.Add(new UserProfileLink(this._document));
			this.ButtonTypes.Add(new PictureScrollStatus(this._document));
			this.ButtonTypes.Add(new UploadPicture(this._document));
			this.ButtonTypes.Add(new NotificationListItem(this._document));
			this.ButtonTypes.Add(new NotificationListScrollStatus(this._document));
			this.ButtonTypes.Add(new NumberOfNotifications(this._document));
			this.ButtonTypes.Add(new NumberOfFriendRequests(this._document));
			this.ButtonTypes.Add(new NumberOfEvents(this._document));
			this.ButtonTypes.Add(new EventListItem(this._document));
			this.ButtonTypes.Add(new EventListPicture(this._document));
			this.ButtonTypes.Add(new EventListBackgroundItem(this._document));
			this.ButtonTypes.Add(new EventListRsvp(this._document));
			this.ButtonTypes.Add(new EventStartTime(this._document));
			this.ButtonTypes.Add(new EventEndTime(this._document));
			this.ButtonTypes.Add(new EventLocation(this._document));
			this.ButtonTypes.Add(new CurrentEventName(this._document));
			this.ButtonTypes.Add(new CurrentEventPicture(this._document));
			this.ButtonTypes.Add(new CurrentEventInfo(this._document));
			this.ButtonTypes.Add(new CurrentEventGuestName(this._document));
			this.ButtonTypes.Add(new CurrentEventGuestPicture(this._document));
			this.ButtonTypes.Add(new CurrentEventGuestBackgroundItem(this._document));
			this.ButtonTypes.Add(new ReplyAttending(this._document));
			this.ButtonTypes.Add(new ReplyMaybe(this._document));
			this.ButtonTypes.Add(new ReplyDecline(this._document));
			this.ButtonTypes.Add(new SearchUsersName(this._document));
			this.ButtonTypes.Add(new SearchUsersPicture(this._document));
			this.ButtonTypes.Add(new SearchUsersBackgroundItem(this._document));
			this.ButtonTypes.Add(new SearchUsersScrollStatus(this._document));

			// Set all button type plugin references
			foreach (PluginButtonTypeClass<FacebookDocument> t in this.ButtonTypes)
				t.Plugin = this;

			// Add variables
			this.Variables.Add(new SearchFriendsTextVariable(this._document));
			// Only SearchFriendsTextVariable and SearchUsersText take the document; NewPostText
			// and UpdateStatusText are built without it.
			this.Variables.Add(new NewPostText());
			this.Variables.Add(new UpdateStatusText());
			this.Variables.Add(new SearchUsersText(this._document));

			// Set all varible plugin references
			foreach (PluginVariableClass z in this.Variables)
				z.Plugin = this;

			// Add properties
			this.PluginProperties.Add(new PageNameLogin());
			// Unlike commands, button types and variables, these properties are not given a plugin
			// reference in this constructor.
			this.PluginProperties.Add(new PageNameAddFriend());
			this.PluginProperties.Add(new PageNameRemoveFriend());
			this.PluginProperties.Add(new PageNameFriendRequests());
			this.PluginProperties.Add(new PageNameProfile());
		}

		public override string PluginPropertiesText
		{
			get
			{
				return Resources.PluginPropertiesText;
			}
		}
		/// <summary>
		/// Override the base member to handle setting up doc data
		/// </summary>
		/// <param name="displayDocument"></param>
		public override void SetDisplayDocument(DisplayDocument displayDocument)
		{
			// The base class records the display first, and then the shared document gets the same
			// object, null included, so buttons and commands reach it through the document.
			base.SetDisplayDocument(displayDocument);

			// Update the document
			this._document.DisplayDocument = displayDocument;

			// If the program language doesn't support Facebook, don't show the configure option
			if (displayDocument != null &&
				!LanguageHelper.LanguageSupportsFacebook(displayDocument.Application.ProgramLanguage))
			{
				// Nothing in this class sets ShowConfigure back to true, so once a display with an
				// unsupported language has been seen, configure stays hidden.
				base.ShowConfigure = false;
			}
		}

		public override void PrepareSwitchUser()
		{
			// Logs the Facebook user out of the shared document before the host switches to
			// another user.
			this._document.FacebookUserLogout();
		}

		/// <summary>
		/// Override the base member to handle setting up new user data
		/// </summary>
		/// <param name="userName"></param>
		public override void UserLoggedIn(string userName)
		{
			// Appends "\Facebook\" with a trailing separator, for example a docs folder "C:\Docs"
			// gives "C:\Docs\Facebook\". DisplayDocument and its ActiveUser must be set when this
			// runs.
			string base_scripts_folder = this.DisplayDocument.Application.ActiveUser.GetDefaultFolder(UserFolder.ufDocs) + "\\Facebook\\";

			// UserSettings later reads this location back through DirectoryPath to find
			// user.config.
			Properties.Settings.Default.SetDirectory(base_scripts_folder);
		}

		/// <summary>
		/// Opens the configure dialog
		/// </summary>
		public override void ShowConfigureDialog()
		{
			// The premium check runs before the dialog is built; non-premium users see the message
			// and nothing else.
			if (!DisplayDocument.Application.IsPremium)
			{
				//if not a premium user show a message when the user
				//tries to open the Facebook configure dialog
				CommunicatorMessageBox.Show(Properties.Resources.FacebookPluginName,
																		Properties.Resources.NotPremiumMessage);
				return;
			}

			// The dialog gets the shared document and is shown modally; its result is not
			// examined.
			Configure dlg = new Configure(this._document);

			dlg.ShowDialog();
		}

		public override void Notify(int notifyId, string extraInformation)
		{
			// An id with no matching case below falls through the switch and does nothing.
			NotifyConstants notify = (NotifyConstants)notifyId;
			switch (notify)
			{
				case NotifyConstants.BeforeModeChange:
					{
						// BeforeSetupView is called only while the display is in run view.
						if (this.DisplayDocument.RunView)
							this._document.BeforeSetupView();
					} break;
				case NotifyConstants.DisplayClose:
					{
						// Release all COM objects
						this._document.ReleaseComResources();

					} break;
				case NotifyConstants.PageOpen:
					{
						// Call the navigate function
						this._document.OnPageOpen();

					} break;
				case NotifyConstants.PageClose:
					{
						this._document.OnPageClose();

					} break;
				case NotifyConstants.Resize:
					{
						//resize the WebBrowser Dialog
						this._document.ResizeBrowserWindow();
					}
					break;
				case NotifyConstants.VariableChanged:
					{
						// ParseVariableChangedNotify splits extraInformation into the variable ID
						// and its new value; every variable whose ID matches is updated, since the
						// loop does not stop at the first match.
						string variableId, newValue;

						// Get user ID and new setting
						PluginVariableClass.ParseVariableChangedNotify(extraInformation,
							out variableId, out newValue);

						// Find and update the variable
						foreach (PluginVariableClass v in this.Variables)
						{
							if (v.ID == variableId)
							{
								// Hand off the update to the variable
								v.OnVariableChangedNotify(newValue);
							}
						}
					}
					break;
			}
		}

		public override void NotifyFromPlugin(PluginsNotifyConstants notify, List<string> parameters)
		{
			switch (notify)
			{
				case PluginsNotifyConstants.FacebookUploadPictureSelected:
					// Needs at least two parameters; a shorter list throws
					// ArgumentOutOfRangeException.
					this._document.UploadPicture(parameters[0], parameters[1]);
					break;
			}
		}

		/// <summary>
		/// Returns null when the user is not premium, when the language does not support Facebook,
		/// or when no user.config exists in the settings directory.
		/// </summary>
		public override List<PluginUserSetting> UserSettings()
		{
			//Don't return user settings if not a premium user or
			//the program language doesn't support Facebook
			if (!DisplayDocument.Application.IsPremium ||
				 !LanguageHelper.LanguageSupportsFacebook(DisplayDocument.Application.ProgramLanguage))
			{
				return null;
			}

			if (!(DisplayDocument is null))
			{
				List<PluginUserSetting> settings = new List<PluginUserSetting>();

				//Create new setting
				PluginUserSetting setting = new PluginUserSetting(Resources.SettingsFacebookName,
																													Resources.SettingsFacebookDescription,
																													2);
				// get user.config file
				string user_settings_file_path = Path.Combine(Properties.Settings.Default.DirectoryPath, "user.config");

				// The path is added only when the file exists, so a user who has never saved
				// settings gets no entry.
				if (File.Exists(user_settings_file_path))
					setting.AddUserSettingsPath(user_settings_file_path, false, false);

				// A one-element list is returned only when the setting holds at least one path;
				// otherwise control reaches the final null.
				if (setting.GetUserSettingsCount() > 0)
				{
					settings.Add(setting);
					return settings;
				}
			}

			return null;
		}

		public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> propertiesPage, ref List<PluginPropertyValue> propertiesDisplay, ref List<PluginPropertyValue> propertiesAllPages)
		{
			// The three lists go to the dialog by reference, so it may replace them; the using
			// block disposes the dialog on every path.
			using (FacebookProperties dialog = new FacebookProperties(this.DisplayDocument, this, ref propertiesPage, ref propertiesDisplay, ref propertiesAllPages))
			{

				DialogResult r = dialog.ShowDialog();

				// Only OK counts as accepted; Cancel or closing the window returns false.
				if (r == DialogResult.OK)
				{
					return true;
				}
			}

			return false;
		}
	}
}
