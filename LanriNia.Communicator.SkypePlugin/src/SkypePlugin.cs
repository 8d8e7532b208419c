/*
 * Registers the Skype button types, commands, layout properties and variables, and hands each of
 * them one shared SkypeDocument that holds the Skype state they read and change. Host callbacks
 * then drive that document: SetDisplayDocument starts it up or shuts it down, UserLoggedIn points
 * the settings at the user's folder, decrypts the stored credentials and logs in, and
 * PrepareSwitchUser logs out. An InternetConnectionMonitor retries a failed login when the network
 * returns, then asks the host to redraw every registered button type. Notify resets list scroll
 * positions, selected indices and list styles when the host reports selection, page, presence or
 * configuration changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Authorization;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Calls;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.General;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Message;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Participant;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Recent;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Search;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.User;
using LanriNia.Communicator.SkypePlugin.Commands;
using LanriNia.Communicator.SkypePlugin.PluginProperties;
using LanriNia.Communicator.SkypePlugin.Variables;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Forms.SkypeSettings;
using LanriNia.Communicator.SkypePlugin.Forms;
using LanriNia.Communicator.SkypePlugin.Properties;
using LanriNia.Communicator.SkypePlugin.Utilities;

namespace LanriNia.Communicator.SkypePlugin
{
    /// <summary>
    /// The Skype plugin.
    /// </summary>
    public class SkypePlugin : PluginClass
    {
        /// <summary>
        /// Subfolder appended to the user's personal folder, so settings live in "&lt;personal
        /// folder&gt;\Skype\"; UserLoggedIn and ShowConfigureDialog build the path the same way.
        /// </summary>
        private const string SettingsFolder = "Skype";

        /// <summary>
        /// Created once in the constructor and never replaced, so every button type, command,
        /// property and variable registered below works on the same instance.
        /// </summary>
        private readonly SkypeDocument _document;
        /// <summary>
        /// Its Connected event drives the login retry in NetworkConnected. It is started when a
        /// login name is stored or the settings dialog opens, paused on user switch or when no name
        /// is saved, and stopped on shutdown.
        /// </summary>
        private readonly InternetConnectionMonitor _internetConnectionMonitor;
        /// <summary>
        /// Creates the Skype plugin.
        /// </summary>
        public SkypePlugin()
        {

            ID = "{1DE813B6-3BAE-47F5-B883-95BDC5897501}";
            Name = Resources.SkypePluginName;
            Description = Resources.PluginDescription;
            DefaultVisible = false;

            // The document must exist before the Add calls below, because each of them assigns it
            // to the objects it registers.
            _document = new SkypeDocument();

            ShowConfigure = true;
            ConfigureText = Resources.ConfigureLabel;

            // Each Add method fills a collection and then assigns Plugin, plus Document for all
            // but the variables, to every entry in it.
            AddButtons();
            AddCommands();
            AddProperties();
            AddVariables();

            // Subscribed for the plugin's whole lifetime; monitoring itself only begins once
            // StartMonitor is called.
            _internetConnectionMonitor = new InternetConnectionMonitor();
            _internetConnectionMonitor.Connected += NetworkConnected;
        }

        private void AddButtons()
        {
            // The order of this list is the order UpdatePluginInterface walks when it asks the
            // host to refresh buttons by type ID.
            ButtonTypes.Add(new SelectedContactNameButtonType());
            ButtonTypes.Add(new SelectedContactPictureButtonType());
            ButtonTypes.Add(new SelectedContactOnlineStatusButtonType());
            ButtonTypes.Add(new SelectedContactStatusMessageButtonType());
            ButtonTypes.Add(new SkypeChatWindowButtonType());
            ButtonTypes.Add(new ShowHistoryPeriodButtonType());
            ButtonTypes.Add(new ContactNameListButtonType());
            ButtonTypes.Add(new ContactPictureListButtonType());
            ButtonTypes.Add(new ContactOnlineStatusListButtonType());
            ButtonTypes.Add(new ContactStatusMessageListButtonType());
            ButtonTypes.Add(new UnreadMessageButtonType());
            ButtonTypes.Add(new ContactMissedCallsListButtonType());
            ButtonTypes.Add(new ContactBackgroundListButtonType());
            ButtonTypes.Add(new ContactListScrollStatusButtonType());
            ButtonTypes.Add(new RecentContactNameButtonType());
            ButtonTypes.Add(new RecentContactOnlineStatusButtonType());
            ButtonTypes.Add(new RecentConversationLastDateButtonType());
            ButtonTypes.Add(new RecentUnreadMessageButtonType());
            ButtonTypes.Add(new RecentMissedCallButtonType());
            ButtonTypes.Add(new RecentConversationBackgroundButtonType());
            ButtonTypes.Add(new RecentContactPictureButtonType());
            ButtonTypes.Add(new ShowUserNameButtonType());
            ButtonTypes.Add(new ShowUserPictureButtonTime());
            ButtonTypes.Add(new CurrentOnlineStatusButtonType());
            ButtonTypes.Add(new UserStatusMessageButtonType());
            ButtonTypes.Add(new ShowOnlineStatusOptionButtonType());
            ButtonTypes.Add(new LoggingInStateButtonType());
            ButtonTypes.Add(new AccountConfigurationButtonType());
            ButtonTypes.Add(new TotalUnreadMessagesButtonType());
            ButtonTypes.Add(new TotalMissedCallButtonType());
            ButtonTypes.Add(new TotalUnreadMessageCountButtonType());
            ButtonTypes.Add(new ContactMissedCallCountButtonType());
            ButtonTypes.Add(new CurrentCallStatusButtonType());
            ButtonTypes.Add(new CurrentCallDurationButtonType());
            ButtonTypes.Add(new LastPendingSkypeMessageBodyButtonType());
            ButtonTypes.Add(new LastPendingSkypeMessageSenderButtonType());
            ButtonTypes.Add(new LastPendingSkypeMessageSenderPictureButtonType());
            ButtonTypes.Add(new PendingCallCallerButtonType());
            ButtonTypes.Add(new PendingCallCallerPictureButtonType());
            ButtonTypes.Add(new RecentListScrollStatusButtonType());
            ButtonTypes.Add(new FoundContactNameButtonType());
            ButtonTypes.Add(new FoundContactLocationButtonType());
            ButtonTypes.Add(new FoundContactBackgroundButtonType());
            ButtonTypes.Add(new FoundContactPictureButtonType());
            ButtonTypes.Add(new SearchStateButtonType());
            ButtonTypes.Add(new AuthContactNameListButtonType());
            ButtonTypes.Add(new AuthContactPictureListButtonType());
            ButtonTypes.Add(new AuthMessageListButtonType());
            ButtonTypes.Add(new AuthorizationBackgroundListButtonType());
            ButtonTypes.Add(new AuthRequestsScrollStatusButtonType());
            ButtonTypes.Add(new TotalAuthRequestButtonType());
            ButtonTypes.Add(new ParticipantNameListButtonType());
            ButtonTypes.Add(new ParticipantPictureListButtonType());
            ButtonTypes.Add(new ParticipantOnlineStatusListButtonType());
            ButtonTypes.Add(new ParticipantBackgroundListButtonType());
            ButtonTypes.Add(new ParticipantListScrollStatusButtonType());
            // The foreach casts each entry to PluginButtonTypeClass<SkypeDocument>, so every type
            // added above has to derive from it or the loop throws InvalidCastException.
            foreach (PluginButtonTypeClass<SkypeDocument> button in ButtonTypes)
            {
                button.Plugin = this;
                button.Document = _document;
            }
        }

        private void AddCommands()
        {
            // Commands are wired like the button types: each gets this plugin and the shared
            // document after being added.
            Commands.Add(new SendMessageAction());
            Commands.Add(new ScrollSkypeChatWindowAction());
            Commands.Add(new CallAction());
            Commands.Add(new FinishPendingCallAction());
            Commands.Add(new SelectContactAction());
            Commands.Add(new ContactListScrollAction());
            Commands.Add(new BlockContactAction());
            Commands.Add(new UnblockContactAction());
            Commands.Add(new RemoveContactAction());
            Commands.Add(new SelectRecentContactAction());
            Commands.Add(new ScrollRecentListAction());
            Commands.Add(new SetStatusAction());
            Commands.Add(new SetStatusMessageAction());
            Commands.Add(new AnswerPendingCallAction());
            Commands.Add(new SetHistoryPeriodAction());
            Commands.Add(new ClearHistoryAction());
            Commands.Add(new SearchContactsAction());
            Commands.Add(new SelectFoundContactAction());
            Commands.Add(new ScrollSearchContactsAction());
            Commands.Add(new SendAuthRequestAction());
            Commands.Add(new SelectAuthContactAction());
            Commands.Add(new ScrollAuthRequestsAction());
            Commands.Add(new AcceptAuthRequestAction());
            Commands.Add(new RejectAuthRequestAction());
            Commands.Add(new BlockAuthRequestAction());
            Commands.Add(new SelectParticipantAction());
            Commands.Add(new ScrollParticipantsListAction());
            Commands.Add(new AddParticipantsAction());
            Commands.Add(new ShowSettingsDialogAction());
            Commands.Add(new DisableSkypeKitDiscontinuedPopupAction());
            // The same cast rule applies: every command added above must be a
            // PluginCommandClass<SkypeDocument>.
            foreach (PluginCommandClass<SkypeDocument> command in Commands)
            {
                command.Plugin = this;
                command.Document = _document;
            }
        }

        private void AddProperties()
        {
            // Two groups of three style properties, background color, border color and border
            // thickness, for the selected entry in the contact list and in the history period
            // list.
            PluginProperties.Add(new ContactListSelectedBgColorProperty());
            PluginProperties.Add(new ContactListSelectedBorderColorProperty());
            PluginProperties.Add(new ContactListSelectedBorderThicknessProperty());

            PluginProperties.Add(new HistoryPeriodSelectedBgColorProperty());
            PluginProperties.Add(new HistoryPeriodSelectedBorderColorProperty());
            PluginProperties.Add(new HistoryPeriodSelectedBorderThicknessProperty());
            // Every property added above must be a PluginPropertyClass<SkypeDocument> for this
            // cast to succeed.
            foreach (PluginPropertyClass<SkypeDocument> property in PluginProperties)
            {
                property.Plugin = this;
                property.Document = _document;
            }
        }

        private void AddVariables()
        {
            // Variables receive the document through their constructors, so the loop below only
            // sets Plugin on each.
            Variables.Add(new SearchSkypeNameVariable(_document));
            Variables.Add(new SearchFullNameVariable(_document));
            Variables.Add(new SearchEmailVariable(_document));
            Variables.Add(new SearchPhoneVariable(_document));
            foreach (PluginVariableClass variable in Variables)
            {
                variable.Plugin = this;
            }
        }

        /// <summary>
        /// Called when a notification is received from Communicator.
        /// </summary>
        /// <param name="notifyId">An id number for the notify message.</param>
        /// <param name="extraInformation">A string containing extra information.</param>
        public override void Notify(Int32 notifyId, string extraInformation)
        {
            // Notification ids not listed here fall through and are ignored.
            switch (notifyId)
            {
                // A selection change moves all four scrollable lists back to their start before
                // the selected contact and recent contact indices are recomputed.
                case (int)CommunicatorMessages.CM_SELECTED_CHANGED:
                    _document.ContactListScroll.ResetScroll();
                    _document.RecentListScroll.ResetScroll();
                    _document.AuthListScroll.ResetScroll();
                    _document.ParticipantListScroll.ResetScroll();
                    _document.UpdateSelectedContactIndex();
                    _document.UpdateSelectedRecentContactIndex();
                    break;
                // Page changes, presence changes and configuration changes all reset the same two
                // list styles.
                case (int)CommunicatorMessages.CM_PAGE_CHANGED:
                    _document.ContactListButtonStyle.ResetStyle();
                    _document.HistoryPeriodListButtonStyle.ResetStyle();
                    break;
                case (int)CommunicatorMessages.CM_SKYPE_USER_PRESENCE_CHANGED:
                    _document.ContactListButtonStyle.ResetStyle();
                    _document.HistoryPeriodListButtonStyle.ResetStyle();
                    break;
                case (int)CommunicatorMessages.CM_SKYPE_CONFIG_CHANGED:
                    _document.ContactListButtonStyle.ResetStyle();
                    _document.HistoryPeriodListButtonStyle.ResetStyle();
                    break;
                // When the connection is regained, the document decides whether to show its
                // SkypeKit discontinued popup.
                case (int)CommunicatorMessages.CM_CONNECTION_GAINED:
                    _document.ShowSkypeKitDiscontinuedPopupIfNeeded();
                    break;
            }
        }

        /// <summary>
        /// Shows plugin property settings dialog
        /// </summary>
        public override Boolean ShowPropertySettingsDialog(ref List<PluginPropertyValue> propertiesPage,
                                                      ref List<PluginPropertyValue> propertiesDisplay,
                                                      ref List<PluginPropertyValue> propertiesAllPages)
        {
            // The three property lists are passed by ref so the form can replace them in the
            // caller.
            var form = new ContactListPropertiesForm(DisplayDocument, this,
                                                     ref propertiesPage,
                                                     ref propertiesDisplay,
                                                     ref propertiesAllPages);

            // Returns true only when the dialog closes with DialogResult.OK; Cancel or closing the
            // window returns false.
            return form.ShowDialog().Equals(DialogResult.OK);
        }

        /// <summary>
        /// Overrides the <see cref="PluginProperties" />. Used for display on Properties dialog of layout editor. 
        /// The <see cref="PluginProperties" /> is used to define for which plugin class will be added variable copy button.
        /// </summary>
        public override String PluginPropertiesText
        {
            get { return Resources.PluginPropertiesText; }
        }

        /// <summary>
        /// Called when the user has logged into Communicator.
        /// </summary>
        /// <param name="userName">The name of the user that has logged in.</param>
        public override void UserLoggedIn(String userName)
        {
            // The settings directory is set before the stored name and password are read, so they
            // belong to the user who just logged in.
            IUser activeUser = DisplayDocument.Application.ActiveUser;
            var directory = activeUser.GetDefaultFolder(UserFolder.CsidlPersonal) + "\\" + SettingsFolder + "\\";
            SkypePluginSettings.Default.SetDirectory(directory);
            string login = SkypePluginSettings.Default.CurrentSkypeUserName;
            // The stored password is kept encrypted and is decrypted here before use.
            string password = StringEncryptor.Decrypt(SkypePluginSettings.Default.CurrentSkypeUserPwd);

            // The document is told about the login first, then about the credentials, and only
            // then asked to log in.
            _document.OnUserLogIn();

            // With no saved login name the monitor stays off, so a lost connection won't trigger a
            // retry; LogIn below is still called with the empty values.
            if (!string.IsNullOrEmpty(login))
            {
                _internetConnectionMonitor.StartMonitor();
            }
            _document.OnCredentialsChanged(login, password);
            _document.LogIn(login, password);
        }

        public override void PrepareSwitchUser()
        {
            // Pausing, not stopping, lets the next UserLoggedIn restart monitoring with
            // StartMonitor.
            _internetConnectionMonitor.PauseMonitor();
            _document.LogOut();
        }

        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            // Attaching goes in order: base class, then the document's reference, then Startup, so
            // the document can use the display during startup.
            if (displayDocument != null)
            {
                base.SetDisplayDocument(displayDocument);
                _document.DisplayDocument = displayDocument;
                _document.Startup();
            }
            else
            {
                // Detaching runs in reverse: Shutdown while the document still holds its display,
                // then the monitor stops, then both references are cleared.
                _document.Shutdown();
                _internetConnectionMonitor.StopMonitor();
                _document.DisplayDocument = null;
                base.SetDisplayDocument(null);
            }
        }

        /// <summary>
        /// Shows a wizard for configuring the plugin's settings.
        /// </summary>
        public override void ShowConfigureDialog()
        {
            // Both forms share one presenter built over the document and the connection monitor.
            var presenter = new SkypeSettingsPresenter(_document, _internetConnectionMonitor);
            // On an unsupported Windows version only the explanatory form is shown and the monitor
            // is left untouched.
            if (!_document.IsCorrectWindowsVersion())
            {
                var wrongWindowsVersionForm = new WrongWindowsVersionForm(presenter);
                wrongWindowsVersionForm.ShowDialog();

            }
            else
            {
                // Monitoring starts before the dialog opens, so connectivity is tracked while the
                // user enters credentials.
                _internetConnectionMonitor.StartMonitor();
                var form = new SkypeSettings(presenter);
                form.ShowDialog();
                // After the dialog closes, the settings directory is set again for the active user
                // before the saved login name is checked.
                IUser activeUser = DisplayDocument.Application.ActiveUser;
                var directory = activeUser.GetDefaultFolder(UserFolder.CsidlPersonal) + "\\" + SettingsFolder + "\\";
                SkypePluginSettings.Default.SetDirectory(directory);

                // If the dialog left no login name saved, monitoring is paused, because a
                // reconnect would have nothing to log in with.
                if (string.IsNullOrEmpty(SkypePluginSettings.Default.CurrentSkypeUserName))
                {
                    _internetConnectionMonitor.PauseMonitor();
                }
            }
        }

        private void NetworkConnected(object sender, EventArgs e)
        {
            // Reconnects are ignored unless the last login attempt failed; a running or successful
            // session is not disturbed.
            if (_document.LoginState == LoginStateEnum.FailedLogin)
            {
                var settings = SkypePluginSettings.Default;
                // Credentials are read again from settings rather than cached, so values changed
                // in the settings dialog are the ones used on retry.
                _document.LogIn(settings.CurrentSkypeUserName,
                                StringEncryptor.Decrypt(settings.CurrentSkypeUserPwd));
                // After the retry, the host redraws every Skype button so they show the new login
                // state.
                UpdatePluginInterface();
            }
        }

        private void UpdatePluginInterface()
        {
            // Asks the host to refresh the buttons of each registered type ID, in registration
            // order.
            ButtonTypes.ForEach(
                b =>
                DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(b.ID));
        }

        public override List<PluginUserSetting> UserSettings()
        {
            // In a non-premium host the plugin reports no user settings at all.
            if (DisplayDocument != null && !DisplayDocument.Application.IsPremium)
            {
                return null;
            }

            // With no display document attached, no settings are collected and null is returned
            // below.
            if (DisplayDocument != null)
            {
                var pluginUserSettings = new List<PluginUserSetting>();

                var pluginUserSetting = new PluginUserSetting(Resources.SkypeUserSettingsName,
                                                              Resources.SkypeUserSettingsDescription, 2);
                // The existence check has to come before GetFiles, which throws
                // DirectoryNotFoundException for a missing folder; GetFiles lists only files
                // directly inside the folder, not in subfolders.
                if (System.IO.Directory.Exists(SkypePluginSettings.Default.DirectoryPath))
                {
                    var files = System.IO.Directory.GetFiles(SkypePluginSettings.Default.DirectoryPath);
                    // An existing but empty folder adds no path, so the count check below fails
                    // and null is returned.
                    if (files.Length > 0)
                    {
                        pluginUserSetting.AddUserSettingsPath(SkypePluginSettings.Default.DirectoryPath, true, false);
                    }
                }
                // The result is either null or a list holding exactly this one entry.
                if (pluginUserSetting.GetUserSettingsCount() > 0)
                {
                    pluginUserSettings.Add(pluginUserSetting);
                    return pluginUserSettings;
                }
            }
            return null;
        }
    }
}
