/*
 * Wires an email plug-in into the host. The constructor builds the mail settings, the mail service
 * and one EmailDocument, then registers commands, button types, variables and plug-in properties
 * that all point back at that document and at this plug-in. Per-user work starts in UserLoggedIn:
 * it sets the engine root folder, opens or repairs the message repository, sets up the mail
 * service, initializes the document and starts a background import whose events pause and resume
 * downloading. PrepareSwitchUser undoes part of that setup, Notify and ShowConfigureDialog react
 * to host events, and ConvertCommand turns Version3 script lines into current command and button
 * type registrations. UserLoggedIn, ConvertCommand and the other host callbacks read
 * DisplayDocument, so they depend on SetDisplayDocument having run first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using VSCommunicatorLib;
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Email.ButtonTypes;
using LanriNia.Communicator.Email.ButtonTypes.EmailFolder;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.ButtonTypes.NewMessage;
using LanriNia.Communicator.Email.ButtonTypes.SelectedMessage;
using LanriNia.Communicator.EmailEngine.Utilities;
using LanriNia.Communicator.Email.ButtonTypes.SendReceive;
using LanriNia.Communicator.Email.PluginProperties;
using LanriNia.Communicator.Email.Actions;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.EmailEngine.MailService;
using LanriNia.Communicator.PluginUtilities.Compatibility;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.EmailEngine.MailStore;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Email {
    /// <summary>
    /// A plug-in for viewing and managing all your email accounts within your
    /// communicator software.
    /// </summary>
    public class EmailPlugin : PluginClass {

        /// <summary>
        /// Static and public, so one value is shared by every instance of the plug-in. UserLoggedIn
        /// stores the result of EmailDocument.Initialize here, and MessageImporterImportSkipped
        /// reads it to decide whether to insert the welcome message. If UserLoggedIn fails before
        /// reaching Initialize, the field keeps whatever value it held before.
        /// </summary>
        public static bool _emailDbCreated = false;

        // All plugins MUST have a unique plug-in ID.
        private const string PluginID = "{A7F39FBE-5D93-4fe5-A770-C25F99395C1A}";

        // A sub-directory that all email settings will be stored within
        private const string EmailSettingsSubDirectory = @"Email\";

        // A reference to the class responsible for the 'Send and Receive Progress' popup
        private SendReceivePopupHandler _sendReceivePopupHandler;
        // A reference to the class responsible for the main email plugin functionality
        private EmailDocument _emailExecutor;

        // A reference to the current MessageRepository instance
        private MessageRepository _messageRepository;

        // A reference to the current DartMailService instance.
        private DartMailService _mailService;

        // A reference to the instance responsible for maintaining settings for the mail service
        private MailServiceSettings _mailServiceSettings;

        /// <summary>
        /// Constructs a new EmailPlugin object.
        /// </summary>
        public EmailPlugin() {
            // This must be set
            ID = PluginID;

            // Name and description are pretty important as well.
            Name = Properties.Resources.PLUGIN_NAME;
            // Name and Description are read from the resource table, so their text follows
            // whatever culture the resource manager resolves rather than being fixed in code.
            Description = Properties.Resources.PluginDescription;

            // Let CREATOR know that this plug-in supports configuration, and what text
            // to display to the user regarding configuration.
            this.ShowConfigure = true;
            this.ConfigureText = Properties.Resources.ConfigureText;

            // This settings instance is shared. The mail service receives it at construction,
            // SetUp receives the same object in UserLoggedIn and again after the configure dialog,
            // and the importer in ImportOldMessages gets it too, so all of them work from one
            // object.
            _mailServiceSettings = new MailServiceSettings();
            // The service is created here, before any user is known. Its per-user SetUp call comes
            // later, in UserLoggedIn, after the engine root folder and the settings directory have
            // been set.
            _mailService = new DartMailService(_mailServiceSettings);

            // Create the main email plugin object.
            _emailExecutor = new EmailDocument(_messageRepository, _mailService);

            // Once we construct our main internal email object, go ahead and initialize all
            // commands, button types, variables etc...

            // Initialize all commands
            Commands.Add(new CreateNewMessageCommand());
            Commands.Add(new SendEmailCommand());
            Commands.Add(new ConfigureCommand());
            Commands.Add(new SendAndReceiveCommand());
            Commands.Add(new SendReceiveCancelCommand());
            Commands.Add(new SelectMessageCommand());
            Commands.Add(new SelectEmailFolderCommand());
            Commands.Add(new ScrollEmailFolderCommand());
            Commands.Add(new DeleteSelectedMessageCommand());
            Commands.Add(new RestoreSelectedMessageCommand());
            Commands.Add(new ClearDeletedMessagesCommand());
            Commands.Add(new SpeakSelectedMessageCommand());
            Commands.Add(new ScrollSelectedMessageTextCommand());
            Commands.Add(new SelectedMessageAttachmentListScrollCommand());
            Commands.Add(new SelectedMessageAttachmentListSelectAttachmentCommand());
            Commands.Add(new SelectedMessageAttachmentListOpenSelectedAttachmentCommand());
            Commands.Add(new SelectedMessageAttachmentListSaveSelectedAttachmentCommand());
            Commands.Add(new PrintSelectedMessageCommand());
            Commands.Add(new AddRecipientCommand());
            Commands.Add(new RemoveRecipientCommand());
            Commands.Add(new MoveNewMessageToOutboxCommand());
            Commands.Add(new SaveNewMessageCommand());
            Commands.Add(new NewMessageAttachmentListAddAttachmentCommand());
            Commands.Add(new NewMessageAttachmentListClearAttachmentsCommand());
            Commands.Add(new NewMessageAttachmentListScrollCommand());
            Commands.Add(new NewMessageTextFromTextStorageCommand());
            Commands.Add(new NewMessageTextToTextStorageCommand());
            Commands.Add(new NewMessageSubjectFromTextStorageCommand());
            Commands.Add(new NewMessageSubjectToTextStorageCommand());
            Commands.Add(new ScrollNewMessageTextCommand());
            Commands.Add(new ScrollContactListCommand());

            // Make sure our main email class gets inserted into our command classes
            foreach (PluginCommandClass<EmailDocument> iComm in Commands) {
                // The foreach above casts each element of Commands to
                // PluginCommandClass<EmailDocument>. Adding a command of any other type therefore
                // throws InvalidCastException at this point and aborts construction of the
                // plug-in.
                iComm.Plugin = this;
                // Commands are constructed without arguments and only receive the document here.
                // Their Document property is unset until this loop reaches them, so nothing in a
                // command constructor can rely on it.
                iComm.Document = _emailExecutor;
            }
            
            // Initialize all button types
            ButtonTypes.Add(new FolderSizeButtonType(_emailExecutor));
            // Button types, unlike commands, take the document through their constructors, which
            // is why _emailExecutor has to be created before this block runs.
            ButtonTypes.Add(new EmailFolderAttachmentButtonType(_emailExecutor));
            ButtonTypes.Add(new EmailFolderBackgroundButtonType(_emailExecutor));
            ButtonTypes.Add(new EmailFolderMessageButtonType(_emailExecutor));
            ButtonTypes.Add(new EmailFolderReceivedDateButtonType(_emailExecutor));
            ButtonTypes.Add(new EmailFolderReceiverPictureButtonType(_emailExecutor));
            ButtonTypes.Add(new EmailFolderReceiversButtonType(_emailExecutor));
            ButtonTypes.Add(new EmailFolderSenderButtonType(_emailExecutor));
            ButtonTypes.Add(new EmailFolderSenderPictureButtonType(_emailExecutor));
            ButtonTypes.Add(new EmailFolderSentDateButtonType(_emailExecutor));
            ButtonTypes.Add(new EmailFolderStatusButtonType(_emailExecutor));
            ButtonTypes.Add(new EmailFolderSubjectButtonType(_emailExecutor));
            ButtonTypes.Add(new EmailFolderScrollStatusButtonType(_emailExecutor));
            ButtonTypes.Add(new SelectedMessageButtonType(_emailExecutor));
            ButtonTypes.Add(new SelectedMessageAttachmentListButtonType(_emailExecutor));
            ButtonTypes.Add(new SelectedMessageAttachmentListScrollStatusButtonType(_emailExecutor));
            ButtonTypes.Add(new SelectedMessageAttachmentListSelectedAttachmentButtonType(_emailExecutor));
            ButtonTypes.Add(new NewMessageButtonType(_emailExecutor));
            ButtonTypes.Add(new NewMessageAttachmentListButtonType(_emailExecutor));
            ButtonTypes.Add(new NewMessageAttachmentListSrollStatusButtonType(_emailExecutor));
            ButtonTypes.Add(new ContactListItemButtonType(_emailExecutor));
            ButtonTypes.Add(new ContactListScrollStatusButtonType(_emailExecutor));
            ButtonTypes.Add(new UnreadMessagesFlagButtonType(_emailExecutor));

            ButtonTypes.Add(new SendReceiveCurrentTaskButtonType(_emailExecutor));
            ButtonTypes.Add(new SendReceiveOverallProgressButtonType(_emailExecutor));
            ButtonTypes.Add(new SendReceiveTaskListNameButtonType(_emailExecutor));
            ButtonTypes.Add(new SendReceiveTaskListProgressButtonType(_emailExecutor));
            ButtonTypes.Add(new SendReceiveTaskListRemainingButtonType(_emailExecutor));
            ButtonTypes.Add(new SendReceiveErrorButtonType(_emailExecutor));

            ButtonTypes.Add(new NewestEmailSubjectButtonType(_emailExecutor));
            ButtonTypes.Add(new NewestEmailSenderButtonType(_emailExecutor));

            // Make sure our main email class gets inserted into our buttonType classes
            foreach (PluginButtonTypeClass<EmailDocument> iButtonType in ButtonTypes) {
                // Only Plugin is assigned in this loop because each button type already holds the
                // document from its constructor. The same cast rule as for commands applies: every
                // entry must derive from PluginButtonTypeClass<EmailDocument>, or the foreach
                // throws InvalidCastException.
                iButtonType.Plugin = this;
            }

            // Initialize all variables
            Variables.Add(new NewMessageTextVariable(_emailExecutor));
            // Like the button types, the two variables are given the document through their
            // constructors, so the loop below only has to attach the plug-in.
            Variables.Add(new NewMessageSubjectVariable(_emailExecutor));

            // Make sure our main email class get inserted into our variable classes
            foreach (PluginVariableClass iVariable in Variables) {
                // Each element of Variables is cast to PluginVariableClass by the foreach, so any
                // variable added above must derive from that class.
                iVariable.Plugin = this;
            }

            // Initialize all plugin properties
            PluginProperties.Add(new EmailFolderDisplayStatusAsTextPluginProperty());
            PluginProperties.Add(new EmailFolderHideReadStatusPluginProperty());
            PluginProperties.Add(new EmailFolderSelectedItemBackgroundColorPluginProperty());
            PluginProperties.Add(new EmailFolderSelectedItemForegroundColorPluginProperty());
            PluginProperties.Add(new SelectedMessageAttachmentListBackgroundProperty());
            PluginProperties.Add(new SelectedMessageAttachmentListForegroundProperty());

            // Make sure our main email class gets inserted into our pluginProperty classes
            foreach (PluginPropertyClass<EmailDocument> iProp in PluginProperties) {
                // Plug-in properties are created without arguments, so, as with commands, both
                // Plugin and Document are assigned here. The foreach casts each entry to
                // PluginPropertyClass<EmailDocument>.
                iProp.Plugin = this;
                iProp.Document = _emailExecutor;
            }

            // Create the sendReceive popup handler, and ask it to create anything it
            // needs.
            _sendReceivePopupHandler = new SendReceivePopupHandler(_emailExecutor, this);
        }

        /// <summary>
        /// Gets the main email document that facilitates most of the email functions
        /// for this plug-in.
        /// </summary>
        internal EmailDocument Executor {
            get {
                // Returns the one document created in the constructor. The field is assigned only
                // there, so every command, button type, variable and property registered above
                // sees this same instance.
                return _emailExecutor;
            }
        }

        /// <summary>
        /// Gets the resource to show as this plug-ins Property Settings Text
        /// </summary>
        public override string PluginPropertiesText {
            get {
                // Read from the resource table on each access rather than cached, so it reflects
                // the resource manager's current culture.
                return Properties.Resources.PluginPropertiesText;
            }
        }

        /// <summary>
        /// Called just after a user has logged in.
        /// </summary>
        /// <param name="userName">The name of the just logged. 
        /// Check as this may be null for non-user specific logins</param>
        public override void UserLoggedIn(string userName) {
            // The steps run in a fixed order. Initialize needs the repository that
            // CreateNewMessagerepository assigns two steps earlier, so that call has to come
            // first. An exception at any step ends the sequence there and is swallowed by the
            // empty catch. The later steps, including the import of old messages, then never run,
            // and the host sees no error.
            try 
            {
                // Determine who our current user is, and grab their personal settings folder.
                string userSettingsFolder = 
                    DisplayDocument.Application.ActiveUser.GetDefaultFolder(UserFolder.vsUserFolderMyAppData);

                // Create the email settings location
                string emailSettingsRoot = Path.Combine(userSettingsFolder,
                    EmailSettingsSubDirectory);

                // With a user folder of D:\Profile\AppData, Path.Combine yields
                // D:\Profile\AppData\Email\, the trailing separator coming from
                // EmailSettingsSubDirectory. That same path is later passed to ImportOldMessages
                // as the location to import from, with the user folder itself as the second
                // argument.
                EngineSettings.SetRootFolder(emailSettingsRoot);

                // Assigns _messageRepository. If the store reports corruption, the user is warned
                // and the repository is opened a second time with repair set. See
                // CreateNewMessagerepository.
                CreateNewMessagerepository();

                // Setup the directory for our settings
                SetUserSettingsDirectory();

                // Now really setup our mail service instance.
                _mailService.SetUp(_mailServiceSettings);

                // Initialize receives the host window handle wrapped in an IntPtr and the
                // repository created above. Its boolean result is kept in the static
                // _emailDbCreated for the ImportSkipped handler.
                _emailDbCreated = _emailExecutor.Initialize(new IntPtr(DisplayDocument.Application.Tools.Window.hWnd), _messageRepository);

                // The contacts are bound to the host application here and set back to null in
                // PrepareSwitchUser, so these two calls bracket one user session.
                _emailExecutor.ContactsDocument.Contacts.SetApplication(DisplayDocument.Application);
                
                //import old messages
                ImportOldMessages(emailSettingsRoot, userSettingsFolder);
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Replaces _messageRepository with a new MessageRepository. If the constructor throws
        /// CorruptedMailstoreException, the user is told, the corruption is logged through
        /// MetricsManager, and a second repository is built with repair set. An exception from that
        /// second attempt, or any other exception type from the first, is not caught here and
        /// reaches the catch in UserLoggedIn.
        /// </summary>
        private void CreateNewMessagerepository()
        {
            try
            {
                this._messageRepository = new MessageRepository();
            }
            catch (CorruptedMailstoreException)
            {
                CommunicatorMessageBox.Show(
                            Properties.Resources.PLUGIN_NAME,
                            Properties.Resources.MAILSTORE_CORRUPTED_MSG,
                            VsMsgBoxType.vsMsgBoxOk,
                            VsMsgBoxIcon.vsIconInformation);

                // Logged before the repair attempt, so the corruption is recorded even if the
                // repaired construction below throws.
                Utilities.MetricsManager.LogDatabaseCorrupted();

                // This is the only place where repair: true is passed. Every other
                // MessageRepository created in this class uses the parameterless constructor.
                this._messageRepository = new MessageRepository(repair: true);
            }
        }

        /// <summary>
        /// Starts a background import of older messages from oldMessagesLocation, with
        /// backupLocation handed to Import as its second argument. The importer gets its own
        /// MessageRepository, the shared mail service settings and a folder-name map. The three
        /// handlers are attached before the task starts, so no event raised by Import can fire
        /// before they are in place.
        /// </summary>
        private void ImportOldMessages(string oldMessagesLocation, string backupLocation)
        {
            // The keys are literal English folder names, while the values are resource strings
            // that may vary with culture. A duplicate key in this initializer would throw
            // ArgumentException at run time, ending UserLoggedIn through its catch.
            var folderMapping = new Dictionary<string, string>
            {
                {"Inbox", Properties.Resources.FOLDER_INBOX},
                {"Deleted Items", Properties.Resources.FOLDER_DELETED},
                {"Drafts", Properties.Resources.FOLDER_DRAFTS},
                {"Outbox", Properties.Resources.FOLDER_OUTBOX},
                {"Sent Items", Properties.Resources.FOLDER_SENT}
            };

            // The importer gets a new repository built with the parameterless constructor rather
            // than _messageRepository, so no repair is attempted for it. The encoding is passed as
            // the name string UTF-8.
            var messageImporter = new EasyMailImporter(new MessageRepository(),
              folderMapping, _mailServiceSettings, "UTF-8");

            // ImportStarted and ImportSkipped use the EventArgs signature, while ImportFinished
            // carries a bool that says whether the import succeeded.
            messageImporter.ImportStarted += MessageImporterImportStarted;
            messageImporter.ImportFinished += MessageImporterImportFinished;
            messageImporter.ImportSkipped += MessageImporterImportSkipped;

            // Task.Factory.StartNew queues Import on the thread pool, so UserLoggedIn returns
            // without waiting. The returned Task is not kept, and an exception thrown inside
            // Import is not observed anywhere in this class.
            Task.Factory.StartNew(() => messageImporter.Import(oldMessagesLocation, backupLocation));
        }

        /// <summary>
        /// Handles ImportSkipped. It inserts the welcome message only when Initialize returned true
        /// during UserLoggedIn, then detaches all three handlers from the importer that raised the
        /// event.
        /// </summary>
        private void MessageImporterImportSkipped(object sender, EventArgs e)
        {
            // The sender is cast rather than captured, so the handler works for whichever importer
            // raised the event. A sender of any other type would throw InvalidCastException.
            var messageImporter = (EasyMailImporter)sender;

            // For example, if Initialize returned true, the welcome message is inserted here. If
            // it returned false, or Initialize was never reached and the field is still false,
            // nothing is inserted.
            if (_emailDbCreated)
            {
                _emailExecutor.InsertWelcomeMessage();
            }

            // The same three handlers are removed here and in MessageImporterImportFinished.
            // Whichever of Skipped or Finished reaches this plug-in first therefore stops the
            // other from arriving later from the same importer.
            messageImporter.ImportStarted -= MessageImporterImportStarted;
            messageImporter.ImportFinished -= MessageImporterImportFinished;
            messageImporter.ImportSkipped -= MessageImporterImportSkipped;
        }

        /// <summary>
        /// Handles ImportStarted: pauses email downloading and tells the user the import has begun.
        /// The matching ResumeEmailDownloading call is in MessageImporterImportFinished; the skip
        /// handler does not resume.
        /// </summary>
        private void MessageImporterImportStarted(object sender, EventArgs e)
        {
            // Downloading is suspended before the message box is shown, so it is already paused
            // while the box waits for the user.
            _emailExecutor.SuspendEmailDownloading();

            CommunicatorMessageBox.Show(
                Properties.Resources.PLUGIN_NAME,
                Properties.Resources.EasyMailImportStartedMessage,
                VsMsgBoxType.vsMsgBoxOk,
                VsMsgBoxIcon.vsIconInformation);
        }

        /// <summary>
        /// Handles ImportFinished. It shows a success or failure message, calls RefrehEmails and
        /// ResumeEmailDownloading on the document, then detaches all three handlers from the
        /// importer that raised the event.
        /// </summary>
        private void MessageImporterImportFinished(object sender, bool successfulImport)
        {
            var messageImporter = (EasyMailImporter)sender;

            // successfulImport only chooses the message text and icon. The refresh and resume
            // below run either way, so downloading is resumed after a failed import too.
            if (successfulImport)
            {
                CommunicatorMessageBox.Show(
                    Properties.Resources.PLUGIN_NAME,
                    Properties.Resources.EasyMailImportFinishedSuccess,
                    VsMsgBoxType.vsMsgBoxOk,
                    VsMsgBoxIcon.vsIconInformation);
            }
            else
            {
                // The failure box uses vsIconCritical, where the success box uses
                // vsIconInformation.
                CommunicatorMessageBox.Show(
                    Properties.Resources.PLUGIN_NAME,
                    Properties.Resources.EasyMailImportFinishedFailure,
                    VsMsgBoxType.vsMsgBoxOk,
                    VsMsgBoxIcon.vsIconCritical);
            }

            // RefrehEmails runs while downloading is still suspended by
            // MessageImporterImportStarted, and resuming is the last call on the document in this
            // handler.
            _emailExecutor.RefrehEmails();
            _emailExecutor.ResumeEmailDownloading();

            // This is the same detachment as in MessageImporterImportSkipped. After it, the
            // importer's three events no longer hold delegates that point at this plug-in.
            messageImporter.ImportStarted -= MessageImporterImportStarted;
            messageImporter.ImportFinished -= MessageImporterImportFinished;
            messageImporter.ImportSkipped -= MessageImporterImportSkipped;
        }

        /// <summary>
        /// Called just prior to allowing the current user to be switched.
        /// WARNING: This is a synchronous event so take care not to slow this
        /// down too much.
        /// </summary>
        public override void PrepareSwitchUser() {
            // Undoes the last two setup steps of UserLoggedIn: the document is uninitialized, then
            // the contacts lose their application reference. Unlike UserLoggedIn, a failure here
            // is reported to the user through ExceptionHandler.ShowException rather than
            // swallowed.
            try {
                // This will stop any pending download still downloading.

                _emailExecutor.Uninitialize();
                // If Uninitialize throws, this line is skipped and the contacts keep the
                // application reference set at login.
                _emailExecutor.ContactsDocument.Contacts.SetApplication(null);
            }
            catch (Exception ex) {
                ExceptionHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Called when a request is made to show this displays property settings.
        /// You should show any properties that the plug-in supports. If no 
        /// properties exist then make sure a message is displayed to the user and
        /// return false.
        /// </summary>
        /// <param name="_propertiesPage">Content for this plugin</param>
        /// <param name="_propertiesDisplay">Display Settings</param>
        /// <returns>True if any settings are configured, false otherwise.</returns>
        public override bool ShowPropertySettingsDialog(
                            ref List<PluginPropertyValue> _propertiesPage, 
                            ref List<PluginPropertyValue> _propertiesDisplay, ref List<PluginPropertyValue> propertiesAllPages) {
            // Create our new properties dialog.
            EMailPluginPropertiesDialog dialog = new EMailPluginPropertiesDialog(
                DisplayDocument, this, ref _propertiesPage, ref _propertiesDisplay, ref propertiesAllPages);

            // Show the dialog 
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Only DialogResult.OK counts as configured. Cancel, closing the window or any
                // other result returns false. The three property lists are handed to the dialog
                // constructor by reference before it is shown.
                return true;
            }
            else
            {
                return false;
            }
						
        }

        /// <summary>
        /// The display will call each plug-in's notify function whenever a global event is detected.
        /// This function should only return standard notifications from /LanriNia.Communicator.PluginBase/NotifyConstants.cs
        /// </summary>
        /// <param name="notifyID">The ID of the NotifyConstants subclass event raised.</param>
        /// <param name="extraInformation">Event specific extra parameter</param>
        public override void Notify(int notifyID, string extraInformation) {
            // notifyID is cast to NotifyConstants without validation. An ID that matches neither
            // case falls through the switch and is ignored, and extraInformation is not used by
            // either case.
            switch ((NotifyConstants)notifyID) {
                case NotifyConstants.ContactChange:
                    // Contacts are invalidated on every ContactChange, whether or not the display
                    // is in run view.
                    _emailExecutor.ContactsDocument.Contacts.Invalidate();
                    break;
                case NotifyConstants.ChangeTimerInterval:
                    // The download manager is stopped only while the display is in RunView. In any
                    // other view a timer-interval change does nothing here, and nothing in this
                    // method starts the manager again.
                    if (DisplayDocument.RunView) {
                        _emailExecutor.UpAndDowloadManager.Stop();
                    }
                    break;
            }
        }

        /// <summary>
        /// Called when the plug-in must show it's configure dialog.
        /// </summary>
        public override void ShowConfigureDialog() {
            // Show the email configure dialog
            if (!DisplayDocument.Application.IsPremium)
            {
                // Non-premium users see only NotPremiumMessage. The dialog is not shown, the mail
                // service is not set up again and the window is not refreshed.
                CommunicatorMessageBox.Show(Properties.Resources.PLUGIN_NAME, Properties.Resources.NotPremiumMessage);
            }
            else
            {
                // After the document's configure dialog returns, SetUp is called again with the
                // same shared settings instance, and the host window is refreshed so the displayed
                // buttons are redrawn.
                _emailExecutor.ShowConfigureDialog();
                _mailService.SetUp(_mailServiceSettings);
                DisplayDocument.Application.Tools.Window.Refresh();
            }
        }

        /// <summary>
        /// Sets the settings directory to the current user folder
        /// </summary>
        private void SetUserSettingsDirectory()
        {
            // When there is no display document, or the user is not premium, the settings
            // directory is left as it was. Only premium users get a per-user directory here.
            if (DisplayDocument != null)
            {
                if (DisplayDocument.Application.IsPremium)
                {
                    // Builds the path by string concatenation, producing the same Email subfolder
                    // that UserLoggedIn derives with Path.Combine: a user folder of
                    // D:\Profile\AppData gives D:\Profile\AppData\Email\ in both cases.
                    // UserSettings later inspects Properties.Settings.Default.DirectoryPath when
                    // deciding what to report.
                    Properties.Settings.Default.SetDirectory(DisplayDocument.Application.ActiveUser.GetDefaultFolder(UserFolder.vsUserFolderMyAppData) + "\\Email\\");
                }
            }
        }

        #region V3 Support

        /// <summary>
        /// Converts a Version3 script command into a V6 equivalent.
        /// </summary>
        /// <param name="line">The version3 script to convert</param>
        /// <returns>Returns TRUE if the script was converted, FALSE otherwise.</returns>
        public override bool ConvertCommand(string line) {
            // Converts one Version3 script line into current commands or button types through the
            // host's Version3CommandConverter. The command name is matched case-insensitively
            // against a fixed list. A recognized name returns true even when the converter's
            // Source is not the one its branch acts on, in which case nothing is registered. An
            // unrecognized name returns false, and an exception from the parser, the converter or
            // a parameter lookup reaches the outer catch and also returns false.
            try {
                // Parse the script into a remembered format.
                Version3ScriptCommandParser parser = new Version3ScriptCommandParser(line);

                // Get the actual command we're going to hook up to.
                string command = parser.GetCommand();
                // Source tells what kind of legacy item is being converted. The Register branches
                // act only for vsScriptConvFromBreeze3Button, most action branches only for
                // vsScriptConvFromVersion4Command, the property branches accept Breeze3 buttons
                // and displays, and a few branches act for any source.
                Version3CommandConverter converter = DisplayDocument.Application.Tools.CommandConverter;

                // String.Compare with ignoreCase set to true returns 0 on a case-insensitive
                // match, so a line written as email.registerfolderitemsubjectobject takes this
                // branch as well.
                if (String.Compare(command, "Email.RegisterFolderItemSubjectObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The first legacy parameter is passed as the button argument. The folder
                        // item registrations, from subject through attachment, all pass true as
                        // the third argument.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{B48C8EF8-BB9D-4881-9C66-4EFE30EBF18B}",
                            true);
                    }
                    // Returning true tells the caller the line was recognized, even when Source
                    // was some other kind and nothing was registered.
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterFolderItemSentDateObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The sent date item gets its own button type identifier, with the same
                        // true flag and no extra property.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{9207FE89-DE43-400a-BC6C-1BB72BAC7A92}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterFolderItemSenderPictureObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Sender picture and sender name are separate registrations with different
                        // identifiers, not one type with a property.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{29559036-0BDD-4dd6-AB96-E2072AE106C2}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterFolderItemSenderObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Each folder item kind maps one to one onto its own identifier. Adding a
                        // new kind means another branch here with its own identifier.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{458F2722-1434-4470-874E-44A17C2E4E5A}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterScrollStatusFolderObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The folder scroll status is registered like the folder items, with true
                        // and no additional property.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{8D53C77C-3211-4cf7-9F9C-661F9AC8D4F7}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterFolderItemReceiversObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Receivers and receiver picture, below, follow the same
                        // one-identifier-per-item pattern as sender and sender picture above.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{6F68A32C-EAA4-4ec3-85A7-6B2C7BB26620}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterFolderItemReceiverPictureObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{BF4F16BE-0916-4e2e-B1D4-0BD463120A26}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterFolderItemReceivedDateObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The received date branch registers its own identifier, separate from the
                        // sent date branch above.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{D9870A9E-625A-40a3-848E-EF1208CCFDEF}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterFolderItemStatusObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The status item is registered with true and no property. Whether it is
                        // drawn as text is decided by the DisplayStatusAsText plug-in property,
                        // which is converted further down.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{26B38D3A-F434-43a7-AF5E-E8076F218DF6}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterFolderItemMessageObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The folder message item, like the other folder items, carries no
                        // property value from the legacy line.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{FFCD286D-122D-4f22-AB77-EA758D3AED92}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterFolderItemBackgroundObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The background item takes no parameters besides the button name.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{962C6749-77A1-4b9f-A552-455C16E93268}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterFolderItemAttachmentObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The attachment item closes the run of folder item registrations that
                        // pass true.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{4E8D6C51-8368-4ab4-A7A1-7C13946717FE}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSentItemsCountObject", true) == 0) {
                    // The six folder count registrations all bind to one shared identifier with
                    // false as the third argument. Each then tells the button which count to show
                    // through a FolderSizeProperty value.
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{E8C42929-E96B-4fbe-90F8-2B0EFAB9D780}",
                            false);
                        // The enum value is stored as its integer text: Convert.ToInt32 yields the
                        // underlying number and ToString formats it, so the property holds digits
                        // rather than the member name SentItemsCount.
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "FolderSizeProperty",
                            Convert.ToInt32(FolderSizeButtonType.FolderSizeProperty.SentItemsCount).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterOutboxCountObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Outbox count uses the same identifier and property key as the sent items
                        // count; only the FolderSizeProperty member differs.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{E8C42929-E96B-4fbe-90F8-2B0EFAB9D780}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "FolderSizeProperty",
                            Convert.ToInt32(FolderSizeButtonType.FolderSizeProperty.OutboxCount).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterInboxTotalCountObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Inbox total and inbox unread, below, are distinct members of
                        // FolderSizeProperty, so the two legacy objects show different counts from
                        // the same button type.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{E8C42929-E96B-4fbe-90F8-2B0EFAB9D780}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "FolderSizeProperty",
                            Convert.ToInt32(FolderSizeButtonType.FolderSizeProperty.InboxCount).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterInboxUnreadCountObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Unread count: same identifier and key again, with InboxUnreadCount as
                        // the value.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{E8C42929-E96B-4fbe-90F8-2B0EFAB9D780}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "FolderSizeProperty",
                            Convert.ToInt32(FolderSizeButtonType.FolderSizeProperty.InboxUnreadCount).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterDraftsCountObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Drafts count follows the identical two-call pattern of registration and
                        // then property.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{E8C42929-E96B-4fbe-90F8-2B0EFAB9D780}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "FolderSizeProperty",
                            Convert.ToInt32(FolderSizeButtonType.FolderSizeProperty.DraftsCount).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterDeletedItemsCountObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Deleted items count is the last of the six FolderSizeProperty
                        // conversions.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{E8C42929-E96B-4fbe-90F8-2B0EFAB9D780}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "FolderSizeProperty",
                            Convert.ToInt32(FolderSizeButtonType.FolderSizeProperty.DeletedItemsCount).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageSubjectObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Selected message fields follow the same pattern with their own shared
                        // identifier and the SelectedMessageProperty key. Twelve legacy names in
                        // this method map onto it, each picking a different member.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "SelectedMessageProperty",
                            Convert.ToInt32(SelectedMessageButtonType.SelectedMessageProperty.Subject).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageSentDateObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Sent date of the selected message maps to the SentDate member.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "SelectedMessageProperty",
                            Convert.ToInt32(SelectedMessageButtonType.SelectedMessageProperty.SentDate).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageSenderPictureObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The selected message's sender picture is a property of the same button
                        // type, unlike the folder list, where the sender picture has its own
                        // identifier.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "SelectedMessageProperty",
                            Convert.ToInt32(SelectedMessageButtonType.SelectedMessageProperty.SenderPicture).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageSenderAddressObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // SenderAddressObject maps to SenderAddress, while SenderObject below maps
                        // to SenderNameOrAddress, so the two legacy objects can show different
                        // text for the same message.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "SelectedMessageProperty",
                            Convert.ToInt32(SelectedMessageButtonType.SelectedMessageProperty.SenderAddress).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageSenderObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The legacy name says only Sender, but the property member chosen is
                        // SenderNameOrAddress.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "SelectedMessageProperty",
                            Convert.ToInt32(SelectedMessageButtonType.SelectedMessageProperty.SenderNameOrAddress).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageReceiversObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Receivers maps to the Receivers member; the CC and BCC lists are
                        // separate members further down.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "SelectedMessageProperty",
                            Convert.ToInt32(SelectedMessageButtonType.SelectedMessageProperty.Receivers).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageReceivedDateObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // ReceivedDate and ReceivedDateText, below, are separate members, so the
                        // two legacy objects stay distinct after conversion.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "SelectedMessageProperty",
                            Convert.ToInt32(SelectedMessageButtonType.SelectedMessageProperty.ReceivedDate).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageReceivedDateTextObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "SelectedMessageProperty",
                            Convert.ToInt32(SelectedMessageButtonType.SelectedMessageProperty.ReceivedDateText).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageBodyObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Body in the legacy name becomes the MessageText member of the current
                        // property.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "SelectedMessageProperty",
                            Convert.ToInt32(SelectedMessageButtonType.SelectedMessageProperty.MessageText).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageCCReceiversObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // CC and BCC receivers of the selected message are separate members with
                        // separate legacy names.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "SelectedMessageProperty",
                            Convert.ToInt32(SelectedMessageButtonType.SelectedMessageProperty.CCReceivers).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageBCCReceiversObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "SelectedMessageProperty",
                            Convert.ToInt32(SelectedMessageButtonType.SelectedMessageProperty.BCCReceivers).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterScrollStatusContactPictureObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The contact picture scroll status registers with false and adds no
                        // property.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{FDB10F07-3FD9-4641-8C1C-17A1E9B7F102}",
                            false);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterContactPictureObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // ContactPicture and Contact both bind to the same identifier with true
                        // and no extra property, so the two legacy objects convert identically.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{E6A658DB-6DE9-4e29-B14A-94FC5EC0C162}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterContactObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{E6A658DB-6DE9-4e29-B14A-94FC5EC0C162}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterNewMessageSubjectObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // New message fields use a third shared identifier with the
                        // NewMessageProperty key. The new message attachment summary further down
                        // uses it too.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{71CAD934-C375-4240-95E5-681BEC682C37}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "NewMessageProperty",
                            Convert.ToInt32(NewMessageButtonType.NewMessageProperty.Subject).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterNewMessageReceiversObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // Receivers of the new message maps to the Receivers member of
                        // NewMessageProperty.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{71CAD934-C375-4240-95E5-681BEC682C37}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "NewMessageProperty",
                            Convert.ToInt32(NewMessageButtonType.NewMessageProperty.Receivers).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterNewMessageMainReceiverPictureObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The main receiver picture is a property member of the new message button
                        // type rather than its own type.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{71CAD934-C375-4240-95E5-681BEC682C37}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "NewMessageProperty",
                            Convert.ToInt32(NewMessageButtonType.NewMessageProperty.MainReceiverPicture).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterNewMessageBodyObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // As with the selected message, Body in the legacy name maps to the
                        // MessageText member.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{71CAD934-C375-4240-95E5-681BEC682C37}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "NewMessageProperty",
                            Convert.ToInt32(NewMessageButtonType.NewMessageProperty.MessageText).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterNewMessageCCReceiversObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // CC and BCC for the new message mirror the selected message branches but
                        // use NewMessageProperty.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{71CAD934-C375-4240-95E5-681BEC682C37}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "NewMessageProperty",
                            Convert.ToInt32(NewMessageButtonType.NewMessageProperty.CCReceivers).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterNewMessageBCCReceiversObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{71CAD934-C375-4240-95E5-681BEC682C37}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "NewMessageProperty",
                            Convert.ToInt32(NewMessageButtonType.NewMessageProperty.BCCReceivers).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageAttachmentSummaryObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The selected message's attachment summary becomes the AttachmentCount
                        // member of SelectedMessageProperty, registered like the other selected
                        // message fields.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3EBEFCB5-45EE-4f96-8902-D948BEAA0F9F}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "SelectedMessageProperty",
                            Convert.ToInt32(SelectedMessageButtonType.SelectedMessageProperty.AttachmentCount).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedAttachmentObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The selected attachment gets its own identifier and no property.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{E0C3CA41-89C9-4451-A81B-9497939C2248}",
                            false);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterScrollStatusSelectedMessageAttachmentsObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The attachment scroll status for the selected message is a separate type
                        // with false.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{3DA73FD5-1CE9-4d48-9978-4C0FE465104F}",
                            false);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterSelectedMessageAttachmentObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The selected message attachment item is registered with true, like the
                        // folder items.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{983B77FF-46B7-4840-B52F-4496C43B2D5B}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterNewMessageAttachmentSummaryObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The new message attachment summary is the AttachmentCount member of
                        // NewMessageProperty.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{71CAD934-C375-4240-95E5-681BEC682C37}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "NewMessageProperty",
                            Convert.ToInt32(NewMessageButtonType.NewMessageProperty.AttachmentCount).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterNewMessageAttachmentObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The new message attachment item uses true and its own identifier.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{D27F3CBA-C03D-4f95-B264-B631D57D284D}",
                            true);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterScrollStatusNewMessageAttachmentsObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The new message attachment scroll status mirrors the selected message
                        // one, with a different identifier.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{BD809263-5416-4f64-BDE8-3749D5A436B2}",
                            false);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterUnreadMessagesFlagTextObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The unread flag has two legacy forms sharing one identifier. The text
                        // form sets ButtonText to the default resource text, keeps the button
                        // visible with no messages and lets the text update.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{0CEDA43B-AC4C-41f9-B7F0-C5EDC298D123}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "ButtonText",
                            Properties.Resources.UnreadMessageFlagDefaultText);
                        // Boolean.FalseString and Boolean.TrueString are the texts False and True,
                        // so the properties are stored as those words.
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "HideWhenNoMessages",
                            Boolean.FalseString);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "UpdateButtonText",
                            Boolean.TrueString);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RegisterUnreadMessagesFlagPictureObject", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // The picture form mirrors the text form: ButtonText is cleared,
                        // HideWhenNoMessages is True and UpdateButtonText is False.
                        converter.RegisterCommandToButtonType(
                            parser.GetStringParameter(0),
                            "{0CEDA43B-AC4C-41f9-B7F0-C5EDC298D123}",
                            false);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "ButtonText",
                            "");
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "HideWhenNoMessages",
                            Boolean.TrueString);
                        converter.AddPropertyToButton(
                            parser.GetStringParameter(0),
                            "UpdateButtonText",
                            Boolean.FalseString);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.NewBodyFromTextStorage", true) == 0) {
                    // What command key is equivalent in version6
                    converter.AddCommand("{D53CFADF-6083-4e5c-9E30-42BDE9ADAFAC}");
                    // This branch adds its command for every Source, with no source check and no
                    // parameters.
                    return true;
                }
                else if (String.Compare(command, "Email.ScrollFolderDown", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // Folder scrolling is converted only for version-4 commands; any other
                        // source returns true with nothing added. The direction travels as the
                        // integer text of ScrollDirection.
                        converter.AddCommandWithParameter(
                            "{2D20AD3B-8A23-462b-8064-DAD67905A279}",
                            "ScrollDirection",
                            ((int)PluginUtilities.Forms.ScrollDirection.Down).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ScrollFolderUp", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // Scroll up uses the same command identifier and parameter name as scroll
                        // down; only the ScrollDirection member differs.
                        converter.AddCommandWithParameter(
                            "{2D20AD3B-8A23-462b-8064-DAD67905A279}",
                            "ScrollDirection",
                            ((int)PluginUtilities.Forms.ScrollDirection.Up).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.SelectInbox", true) == 0) {
                    // Folder selection is converted for every source, not only version-4 commands.
                    // The folder is passed as the FOLDER_TYPES integer, which SelectEmailFolderCommand reads.
                    converter.AddCommandWithParameter(
                        "{D2DFCD85-FD7D-4d69-BA11-49FDFBB136F2}",
                        "Folder",
                        ((int)EmailEngine.FOLDER_TYPES.FT_INBOX).ToString());
                    return true;
                }
                else if (String.Compare(command, "Email.SelectOutbox", true) == 0) {
                    // Outbox selection uses the same command identifier and Folder parameter as
                    // SelectInbox, with FT_OUTBOX as the value.
                    converter.AddCommandWithParameter(
                        "{D2DFCD85-FD7D-4d69-BA11-49FDFBB136F2}",
                        "Folder",
                        ((int)EmailEngine.FOLDER_TYPES.FT_OUTBOX).ToString());
                    return true;
                }
                else if (String.Compare(command, "Email.SelectDrafts", true) == 0) {
                    // What command key is equivalent in version6
                    converter.AddCommandWithParameter(
                        "{D2DFCD85-FD7D-4d69-BA11-49FDFBB136F2}",
                        "Folder",
                        ((int)EmailEngine.FOLDER_TYPES.FT_DRAFTS).ToString());
                    return true;
                }
                else if (String.Compare(command, "Email.SelectSentItems", true) == 0) {
                    // What command key is equivalent in version6
                    converter.AddCommandWithParameter(
                        "{D2DFCD85-FD7D-4d69-BA11-49FDFBB136F2}",
                        "Folder",
                        ((int)EmailEngine.FOLDER_TYPES.FT_SENT).ToString());
                    return true;
                }
                else if (String.Compare(command, "Email.SelectDeletedItems", true) == 0) {
                    // What command key is equivalent in version6
                    converter.AddCommandWithParameter(
                        "{D2DFCD85-FD7D-4d69-BA11-49FDFBB136F2}",
                        "Folder",
                        ((int)EmailEngine.FOLDER_TYPES.FT_DELETED).ToString());
                    return true;
                }
                else if (String.Compare(command, "Email.SelectMessage", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // SelectMessage converts to a bare command identifier, with no parameter
                        // taken from the legacy line.
                        converter.AddCommand("{A5088425-22E7-44b9-AD6B-E0A37585BF5B}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ScrollSelectedMessageBodyDown", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // The selected message body has its own scroll command but uses the same
                        // ScrollDirection parameter name and values as folder scrolling.
                        converter.AddCommandWithParameter("{68F16CA5-0EA6-47a8-9D4F-42E4A6921A56}",
                            "ScrollDirection",
                            ((int)PluginUtilities.Forms.ScrollDirection.Down).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ScrollSelectedMessageBodyUp", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommandWithParameter("{68F16CA5-0EA6-47a8-9D4F-42E4A6921A56}",
                            "ScrollDirection",
                            ((int)PluginUtilities.Forms.ScrollDirection.Up).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ScrollContactsDown", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // Contact list scrolling follows the same Down and Up mapping with a third
                        // command identifier.
                        converter.AddCommandWithParameter(
                            "{0070A29C-75A4-4773-9045-BC98ED3EADB8}",
                            "ScrollDirection",
                            ((int)PluginUtilities.Forms.ScrollDirection.Down).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ScrollContactsUp", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommandWithParameter(
                            "{0070A29C-75A4-4773-9045-BC98ED3EADB8}",
                            "ScrollDirection",
                            ((int)PluginUtilities.Forms.ScrollDirection.Up).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.CreateNewMessageAsBlank", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // Six legacy creation commands share one command identifier and differ
                        // only in the NewMessageOption value taken from
                        // EmailDocument.CreateNewMessageOption.
                        converter.AddCommandWithParameter(
                            "{971E0873-82BC-4875-A5C6-A1E4D4369B16}",
                            "NewMessageOption",
                            ((int)EmailDocument.CreateNewMessageOption.CreateNewMessageAsBlank).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.CreateNewMessageAsForward", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // Forward uses CreateNewMessageAsForward, again sent as its integer text.
                        converter.AddCommandWithParameter(
                            "{971E0873-82BC-4875-A5C6-A1E4D4369B16}",
                            "NewMessageOption",
                            ((int)EmailDocument.CreateNewMessageOption.CreateNewMessageAsForward).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.CreateNewMessageAsReply", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // Reply and ReplyAll, below, are separate options, so a reply-all line
                        // does not collapse into a plain reply.
                        converter.AddCommandWithParameter(
                            "{971E0873-82BC-4875-A5C6-A1E4D4369B16}",
                            "NewMessageOption",
                            ((int)EmailDocument.CreateNewMessageOption.CreateNewMessageAsReply).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.CreateNewMessageAsReplyAll", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommandWithParameter(
                            "{971E0873-82BC-4875-A5C6-A1E4D4369B16}",
                            "NewMessageOption",
                            ((int)EmailDocument.CreateNewMessageOption.CreateNewMessageAsReplyAll).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.CreateNewMessageFromDraft", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // The legacy name says FromDraft in the singular, while the option member
                        // it maps to is CreateNewMessageFromDrafts.
                        converter.AddCommandWithParameter(
                            "{971E0873-82BC-4875-A5C6-A1E4D4369B16}",
                            "NewMessageOption",
                            ((int)EmailDocument.CreateNewMessageOption.CreateNewMessageFromDrafts).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.CreateNewMessageFromSent", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // The creation-from-sent branch is the last of the six NewMessageOption
                        // conversions.
                        converter.AddCommandWithParameter(
                            "{971E0873-82BC-4875-A5C6-A1E4D4369B16}",
                            "NewMessageOption",
                            ((int)EmailDocument.CreateNewMessageOption.CreateNewMessageFromSent).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.AddBCCReceiverFromContacts", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // The FromContacts and FromTextStorage variants convert to identical
                        // output, the same command identifier and the same RECIPIENT_TYPE. Nothing
                        // about where the legacy address came from is added.
                        converter.AddCommandWithParameter(
                            "{10CA241D-C5C9-4f41-BF4D-99CF5E632CDF}",
                            "RecipientType",
                            ((int)EmailEngine.RECIPIENT_TYPE.RT_BCC).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.AddBCCReceiverFromTextStorage", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // This produces exactly what AddBCCReceiverFromContacts above produces.
                        converter.AddCommandWithParameter(
                            "{10CA241D-C5C9-4f41-BF4D-99CF5E632CDF}",
                            "RecipientType",
                            ((int)EmailEngine.RECIPIENT_TYPE.RT_BCC).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.AddCCReceiverFromContacts", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // CC receivers use RT_CC with the same command identifier as BCC.
                        converter.AddCommandWithParameter(
                            "{10CA241D-C5C9-4f41-BF4D-99CF5E632CDF}",
                            "RecipientType",
                            ((int)EmailEngine.RECIPIENT_TYPE.RT_CC).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.AddCCReceiverFromTextStorage", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommandWithParameter(
                            "{10CA241D-C5C9-4f41-BF4D-99CF5E632CDF}",
                            "RecipientType",
                            ((int)EmailEngine.RECIPIENT_TYPE.RT_CC).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.AddReceiverFromContacts", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // Plain receivers map to RT_NORMAL, and the text storage variant below
                        // gives the same result.
                        converter.AddCommandWithParameter(
                            "{10CA241D-C5C9-4f41-BF4D-99CF5E632CDF}",
                            "RecipientType",
                            ((int)EmailEngine.RECIPIENT_TYPE.RT_NORMAL).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.AddReceiverFromTextStorage", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommandWithParameter(
                            "{10CA241D-C5C9-4f41-BF4D-99CF5E632CDF}",
                            "RecipientType",
                            ((int)EmailEngine.RECIPIENT_TYPE.RT_NORMAL).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ClearBCCReceivers", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // Recipient removal uses one command identifier with an Action parameter
                        // from RemoveRecipientCommand.Action. Clearing a whole list and removing
                        // only its last entry are separate members.
                        converter.AddCommandWithParameter(
                            "{60440346-96A9-4083-8C91-4940B54FF105}",
                            "Action",
                            ((int)RemoveRecipientCommand.Action.ClearBCC).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ClearCCReceivers", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommandWithParameter(
                            "{60440346-96A9-4083-8C91-4940B54FF105}",
                            "Action",
                            ((int)RemoveRecipientCommand.Action.ClearCC).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ClearLastBCCReceiver", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // ClearLastBCCReceiver maps to RemoveLastBCC, which removes one entry
                        // rather than clearing the list.
                        converter.AddCommandWithParameter(
                            "{60440346-96A9-4083-8C91-4940B54FF105}",
                            "Action",
                            ((int)RemoveRecipientCommand.Action.RemoveLastBCC).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ClearLastCCReceiver", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommandWithParameter(
                            "{60440346-96A9-4083-8C91-4940B54FF105}",
                            "Action",
                            ((int)RemoveRecipientCommand.Action.RemoveLastCC).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ClearLastReceiver", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // ClearLastReceiver maps to RemoveLastReceiver, and ClearReceivers below
                        // maps to ClearReceivers.
                        converter.AddCommandWithParameter(
                            "{60440346-96A9-4083-8C91-4940B54FF105}",
                            "Action",
                            ((int)RemoveRecipientCommand.Action.RemoveLastReceiver).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ClearReceivers", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommandWithParameter(
                            "{60440346-96A9-4083-8C91-4940B54FF105}",
                            "Action",
                            ((int)RemoveRecipientCommand.Action.ClearReceivers).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.MoveNewMessageToOutbox", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommand("{95BFBDCE-7177-4817-81E0-7F23C7A96440}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.SendAndReceive", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommand("{59BA81B2-94EB-471b-A72E-185955D9D39B}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.SendEmail", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // The three legacy parameters are passed in order: 0 becomes Receiver, 1
                        // Subject and 2 Body, with BodyFromMessageWindow set to False. For
                        // example, parameters R, S and B yield Receiver R, Subject S, Body B. If a
                        // lookup throws for a missing index, the outer catch returns false.
                        converter.AddCommand("{5707B81A-271F-4eb3-AB88-B5CBA72517BC}");
                        converter.AddParameter("BodyFromMessageWindow", Boolean.FalseString);
                        converter.AddParameter("Receiver", parser.GetStringParameter(0));
                        converter.AddParameter("Subject", parser.GetStringParameter(1));
                        converter.AddParameter("Body", parser.GetStringParameter(2));
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.SendFromTextStorage", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // Reuses the SendEmail command identifier but sets BodyFromMessageWindow
                        // to True and takes only the receiver from the legacy line; Subject and
                        // Body are passed with no text.
                        converter.AddCommand("{5707B81A-271F-4eb3-AB88-B5CBA72517BC}");
                        converter.AddParameter("BodyFromMessageWindow", Boolean.TrueString);
                        converter.AddParameter("Receiver", parser.GetStringParameter(0));
                        converter.AddParameter("Subject", "");
                        converter.AddParameter("Body", "");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.Configure", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommand("{3476D33E-AE28-401b-BD9C-EF88A7361C34}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.SelectAttachment", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // Attachment selection, adding, clearing, opening and saving below each
                        // convert to a single parameterless command for version-4 sources only.
                        converter.AddCommand("{3C34ED64-EA32-413a-BCB8-AB3F7E082CD8}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.AddAttachment", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommand("{55F12CA3-F5FE-48d4-9FF0-B2BA87F7689B}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ClearAttachments", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommand("{4A7DE8A7-AB55-457e-918B-7079CF105759}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.OpenAttachment", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommand("{5364A89A-CCA7-4167-B1B3-B8FC43FD1091}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.SaveAttachment", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommand("{2BF25D5F-4469-4a15-A59F-74C70D6F0D9A}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ScrollNewMessageAttachmentsDown", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // Attachment lists scroll sideways: the legacy Down name maps to
                        // ScrollDirection.Right and Up to Left. The folder, body and contact
                        // scrolls keep Down and Up.
                        converter.AddCommandWithParameter(
                            "{B55CB52A-78B2-4a56-8285-A537B95B5C92}",
                            "ScrollDirection",
                            ((int)PluginUtilities.Forms.ScrollDirection.Right).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ScrollNewMessageAttachmentsUp", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommandWithParameter(
                            "{B55CB52A-78B2-4a56-8285-A537B95B5C92}",
                            "ScrollDirection",
                            ((int)PluginUtilities.Forms.ScrollDirection.Left).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ScrollSelectedMessageAttachmentsDown", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // The selected message attachment list uses the same Right and Left
                        // mapping with its own command identifier.
                        converter.AddCommandWithParameter(
                            "{2F212060-905D-4f70-9A2C-A2A288409C17}",
                            "ScrollDirection",
                            ((int)PluginUtilities.Forms.ScrollDirection.Right).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ScrollSelectedMessageAttachmentsUp", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommandWithParameter(
                            "{2F212060-905D-4f70-9A2C-A2A288409C17}",
                            "ScrollDirection",
                            ((int)PluginUtilities.Forms.ScrollDirection.Left).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ClearDeletedItems", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // Clearing deleted items, deleting, saving and restoring below are plain
                        // command conversions with no parameters.
                        converter.AddCommand("{E783284E-450B-4321-BAB3-D86BA2A3CC31}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.DeleteSelectedMessage", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommand("{D8BA9B86-C6C5-4701-8A86-82363E1A388D}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.SaveNewMessage", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommand("{BDDC8C2C-13C5-4926-89D2-1173147FC7BB}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.RestoreSelectedMessage", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommand("{90162AE7-2421-48e7-9B81-E32064093DE5}");
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.SpeakSelectedMessage", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // The speak command is followed by three properties. The spoken string and
                        // the no-selection text come from resource defaults, and the wait flag is
                        // derived from legacy parameter 0.
                        converter.AddCommand("{7BBF1FDB-7415-4442-8B01-27D1478F932E}");
                        // Supply default string
                        converter.AddProperty(
                            "SpeakSelectedMessageString",
                            Properties.Resources.DefaultSpeakSelectedMessageText);
                        converter.AddProperty(
                            "SpeakSelectedMessageNonSelecected",
                            Properties.Resources.DefaultSpeakSelectedMessageNonSelectedText);
                        // The comparison with True is exact and case-sensitive: a parameter of
                        // True yields the string True, while true, TRUE or any other text yields
                        // False, since Convert.ToString on a bool gives only True or False.
                        converter.AddProperty(
                            "SpeakSelectedMessageWaitUntilFinished",
                            Convert.ToString(parser.GetStringParameter(0) == "True"));
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.SpeakSelectedMessageCustomText", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // The custom text variant takes the spoken string from parameter 0 and
                        // adds no wait property, so only two properties are set.
                        converter.AddCommand("{7BBF1FDB-7415-4442-8B01-27D1478F932E}");
                        // Supply custom string
                        converter.AddProperty(
                            "SpeakSelectedMessageString",
                            parser.GetStringParameter(0));
                        converter.AddProperty(
                            "SpeakSelectedMessageNonSelecected",
                            Properties.Resources.DefaultSpeakSelectedMessageNonSelectedText);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ScrollNewMessageBodyDown", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        // New message body scrolling keeps the Down and Up mapping, like the
                        // selected message body.
                        converter.AddCommandWithParameter("{43793C27-54BD-4662-9CE3-643D551ADF0E}", "ScrollDirection", ((int)PluginUtilities.Forms.ScrollDirection.Down).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.ScrollNewMessageBodyUp", true) == 0) {
                    if (converter.Source == CommandConverterSource.vsScriptConvFromVersion4Command) {
                        converter.AddCommandWithParameter("{43793C27-54BD-4662-9CE3-643D551ADF0E}", "ScrollDirection", ((int)PluginUtilities.Forms.ScrollDirection.Up).ToString());
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.DisplayStatusAsText", true) == 0) {
                    // Check to see which type of conversion we're doing.  If we're being
                    // called to convert a page's attributes, we use AddPluginPropertyToPage,
                    // if this is for a display's attributes then we AddPluginPropertyToDisplay
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // DisplayStatusAsText becomes a plug-in property, not a command. The text
                        // True is written to the page or to the display depending on Source, and
                        // any other Source adds nothing but still returns true.
                        converter.AddPluginPropertyToPage("{2866E2EE-BC42-4bb1-B8A9-AFE9612628E0}", Boolean.TrueString);
                    }
                    else if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Display) {
                        converter.AddPluginPropertyToDisplay("{2866E2EE-BC42-4bb1-B8A9-AFE9612628E0}", Boolean.TrueString);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.HideReadStatus", true) == 0) {
                    // Check to see which type of conversion we're doing.  If we're being
                    // called to convert a page's attributes, we use AddPluginPropertyToPage,
                    // if this is for a display's attributes then we AddPluginPropertyToDisplay
                    if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                        // HideReadStatus follows the same page-or-display rule with its own
                        // property identifier.
                        converter.AddPluginPropertyToPage("{1978632D-5A9E-43c7-B9A5-B5D527CA8E66}", Boolean.TrueString);
                    }
                    else if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Display) {
                        converter.AddPluginPropertyToDisplay("{1978632D-5A9E-43c7-B9A5-B5D527CA8E66}", Boolean.TrueString);
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.SetSelectedItemBGColor", true) == 0) {
                    // A colour that cannot be parsed or converted is dropped by this inner catch,
                    // and the method still returns true, so the line counts as recognized even
                    // though no property was added.
                    try {
                        // Convert RGB to BGR
                        Color tempColor = V3ColorTranslator.FromHexRGB(parser.GetStringParameter(0));
                        // ColorTranslator.ToWin32 packs the colour as 0x00BBGGRR with red in the
                        // lowest byte: pure red (255,0,0) becomes 255 and pure blue (0,0,255)
                        // becomes 16711680. The int is then stored as decimal text.
                        int argbColor = System.Drawing.ColorTranslator.ToWin32(tempColor);

                        // Check to see which type of conversion we're doing.  If we're being
                        // called to convert a page's attributes, we use AddPluginPropertyToPage,
                        // if this is for a display's attributes then we AddPluginPropertyToDisplay
                        if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                            converter.AddPluginPropertyToPage("{AFDEC17B-6A86-45ff-A8F0-1B6C4D219BBD}", argbColor.ToString());
                        }
                        else if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Display) {
                            converter.AddPluginPropertyToDisplay("{AFDEC17B-6A86-45ff-A8F0-1B6C4D219BBD}", argbColor.ToString());
                        }
                    }
                    catch (Exception) {
                        // Ignore any translation issues
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.SetSelectedItemFGColor", true) == 0) {
                    try {
                        // Convert RGB to BGR
                        Color tempColor = V3ColorTranslator.FromHexRGB(parser.GetStringParameter(0));
                        // Same conversion as the background colour; only the property identifier
                        // differs.
                        int argbColor = System.Drawing.ColorTranslator.ToWin32(tempColor);

                        // Check to see which type of conversion we're doing.  If we're being
                        // called to convert a page's attributes, we use AddPluginPropertyToPage,
                        // if this is for a display's attributes then we AddPluginPropertyToDisplay
                        if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Button) {
                            converter.AddPluginPropertyToPage("{C35B5667-0E74-4490-98F2-E76FBDD7B767}", argbColor.ToString());
                        }
                        else if (converter.Source == CommandConverterSource.vsScriptConvFromBreeze3Display) {
                            converter.AddPluginPropertyToDisplay("{C35B5667-0E74-4490-98F2-E76FBDD7B767}", argbColor.ToString());
                        }
                    }
                    catch (Exception) {
                        // Ignore any translation issues
                    }
                    return true;
                }
                else if (String.Compare(command, "Email.NewBodyToTextStorage", true) == 0) {
                    // This branch and the two subject commands below add their command for every
                    // Source, like NewBodyFromTextStorage above.
                    converter.AddCommand("{6F60586B-F003-415f-9032-989A7444D601}");
                    return true;
                }
                else if (String.Compare(command, "Email.NewSubjectFromTextStorage", true) == 0) {
                    converter.AddCommand("{100EEEB6-295F-4871-ADBA-8E0FC3B70531}");
                    return true;
                }
                else if (String.Compare(command, "Email.NewSubjectToTextStorage", true) == 0) {
                    converter.AddCommand("{B152941F-0F42-496f-BCC0-8AE845CCD8B0}");
                    return true;
                }
            }
            catch (Exception) {
                // Ignore any conversion exceptions while trying to convert a script command.
                return false;
            }

            // Reached only when no branch matched, because every matching branch returns from
            // inside the try.
            return false;
        }
        #endregion V3 Support

        #region User Settings Support
        /// <summary>
        /// Reports the email settings folder as a single user setting, or null when there is
        /// nothing to report. Non-premium users always get null. Premium users get a one-element
        /// list only when the settings directory exists and directly contains at least one file; an
        /// empty list is never returned.
        /// </summary>
        public override List<PluginUserSetting> UserSettings() {

            if (!DisplayDocument.Application.IsPremium)
            {
                return null;
            }
            else
            {
                if (DisplayDocument != null)
                {
                    List<PluginUserSetting> _userSettings = new List<PluginUserSetting>();
                    PluginUserSetting _userSetting = new PluginUserSetting(
                                Properties.Resources.EmailUserSettingsName, Properties.Resources.EmailUserSettingsDescription, 1);
                    if (Directory.Exists(Properties.Settings.Default.DirectoryPath))
                    {
                        // Directory.GetFiles without a pattern lists only files directly inside
                        // the folder. A directory holding nothing but subfolders therefore counts
                        // as empty and leads to null.
                        string[] files = Directory.GetFiles(Properties.Settings.Default.DirectoryPath);
                        if (files.Length > 0)
                        {
                            _userSetting.AddUserSettingsPath(Properties.Settings.Default.DirectoryPath, true, false);
                        }
                    }

                    // The list is built only when the setting reports at least one path, so
                    // callers receive either the single setting or null.
                    if (_userSetting.GetUserSettingsCount() > 0)
                    {
                        _userSettings.Add(_userSetting);
                        return _userSettings;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion User Settings Support

        #region Override Methods

        /// <summary>
        /// Sets the display document and any associated classes.
        /// </summary>
        /// <param name="displayDocument">The new display document referene.</param>
        public override void SetDisplayDocument(DisplayDocument displayDocument) {
            // Let the base class handle setting the display document for the plug-in
            base.SetDisplayDocument(displayDocument);

            // Now, go set things up so our email executor knows who its display document owner is.
            _emailExecutor.DisplayDocument = DisplayDocument;            
        }
        #endregion Override Methods
    }
}
