/*
 * Connects one GSM document object to the host application by handing it to every command, button
 * type and variable the plugin registers. The host then drives the document through the overrides:
 * UserLoggedIn activates it when the application is premium and its language supports GSM, and
 * PrepareSwitchUser deactivates it. The _isInitialized flag records that state, and Notify ignores
 * host events until it is set. SetDisplayDocument passes the display to the document and cleans
 * the document up when the display is removed. ConvertCommand turns script command lines into
 * GUID-keyed commands, parameters, button registrations and plugin properties. UserSettings offers
 * the settings directory for export when it holds files.
 */
namespace LanriNia.Communicator.GSMPlugin
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using LanriNia.Communicator.GSMPlugin.Actions;
    using LanriNia.Communicator.GSMPlugin.ButtonTypes;
    using LanriNia.Communicator.GSMPlugin.PluginProperties;
    using PluginBase;
    using PluginUtilities;
    using PluginUtilities.Compatibility;
    using PluginUtilities.Displays;
    using VSCommunicatorLib;

    /// <summary>
    /// Plugin entry object: it builds every command, button type, property and variable once in its
    /// constructor, and all of them share the single _document instance created there.
    /// </summary>
    public class GSMPlugin : PluginClass
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every command, button type and
        /// variable that received it keeps working on the same state for the plugin's whole life.
        /// </summary>
        private readonly GSMDocument _document;
        /// <summary>
        /// True only between a UserLoggedIn call that passed its premium and language checks and
        /// the next PrepareSwitchUser; Notify and PrepareSwitchUser read it so that an inactive
        /// document is never notified or deactivated twice.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Everything the plugin exposes is registered here, so the lists are complete before the
        /// host reads them; adding a command or button type means adding it here and, for commands,
        /// relying on the loop below to give it the document.
        /// </summary>
        public GSMPlugin()
        {
            ID = "{729B2274-397E-4ce6-B7E0-6A882F4E0ABB}";
            Name = Properties.Resources.GSMPluginName;
            ConfigureText = Properties.Resources.ConfigureGSM;
            Description = Properties.Resources.GSMPluginDescription;
            ShowConfigure = true;

            // The document has to exist before the registrations below, because button types and
            // variables take it in their constructors and the command loop assigns it afterwards.
            _document = new GSMDocument();

            // Commands are built without the document and get it, together with the plugin, from
            // the loop that follows, so a command used before that loop runs would have neither.
            Commands.Add(new CreateNewMessageCommand());
            Commands.Add(new SendTextMessageCommand());
            Commands.Add(new ConfigureCommand());
            Commands.Add(new ReconnectCommand());
            Commands.Add(new SelectTextMessageFolderCommand());
            Commands.Add(new ScrollFolderCommand());
            Commands.Add(new SelectMessageCommand());
            Commands.Add(new DeleteSelectedMessageCommand());
            Commands.Add(new RestoreSelectedMessageCommand());
            Commands.Add(new ClearDeletedMessagesCommand());
            Commands.Add(new SendOutboxCommand());
            Commands.Add(new SpeakSelectedMessageCommand());
            Commands.Add(new ScrollSelectedMessageTextCommand());
            Commands.Add(new AddSMSRecipientCommand());
            Commands.Add(new SendNewMessageCommand());
            Commands.Add(new SaveNewMessageCommand());
            Commands.Add(new ScrollNewMessageTextCommand());
            Commands.Add(new NewMessageTextFromTextStorageCommand());
            Commands.Add(new NewMessageTextToTextStorageCommand());
            Commands.Add(new NewMessageRecipientFormTextStorage());
            Commands.Add(new NewMessageRecipientToTextStorageCommand());
            Commands.Add(new ScrollContactListCommand());
            Commands.Add(new DialOrAnswerCommand());
            Commands.Add(new HangupCommand());
            Commands.Add(new SetCallingRecipientCommand());

            // The loop casts every entry of Commands to PluginCommandClass<GSMDocument>; a command
            // of any other type added to the list would make this foreach throw
            // InvalidCastException while the constructor runs.
            foreach (PluginCommandClass<GSMDocument> cmd in this.Commands)
            {
                cmd.Document = _document;
                cmd.Plugin = this;
            }


            // Unlike commands, button types get the document through their constructor; only the
            // Plugin back-reference is set afterwards.
            ButtonTypes.Add(new FolderSizeButtonType(_document));
            ButtonTypes.Add(new FolderMessageButtonType(_document));
            ButtonTypes.Add(new FolderBackgroundButtonType(_document));
            ButtonTypes.Add(new FolderReceivedDateButtonType(_document));
            ButtonTypes.Add(new FolderReceiverPictureButtonType(_document));
            ButtonTypes.Add(new FolderReceiversButtonType(_document));
            ButtonTypes.Add(new FolderStatusButtonType(_document));
            ButtonTypes.Add(new FolderScrollStatusButtonType(_document));
            ButtonTypes.Add(new SelectedMessageButtonType(_document));
            ButtonTypes.Add(new NewMessageButtonType(_document));
            ButtonTypes.Add(new TextMessagingContactListItemButtonType(_document));
            ButtonTypes.Add(new TextMessagingContactListScrollStatusButtonType(_document));

            ButtonTypes.Add(new CallingContactListItemButtonType(_document));
            ButtonTypes.Add(new CallingContactListScrollStatusButtonType(_document));
            ButtonTypes.Add(new UnreadMessagesFlagButtonType(_document));

            ButtonTypes.Add(new ConnectionStatusButtonType(_document));
            ButtonTypes.Add(new ConnectionStatusTextButtonType(_document));
            ButtonTypes.Add(new SignalQualityButtonType(_document));
            ButtonTypes.Add(new SignalQualityPictureButtonType(_document));
            ButtonTypes.Add(new CurrentCallButtonType(_document));

            ButtonTypes.Add(new NewestMessageSenderButtonType(_document));
            ButtonTypes.Add(new NewestMessagePreviewButtonType(_document));

            // Every button type receives the plugin reference here; the foreach cast to
            // PluginButtonTypeClass<GSMDocument> throws if a button type of another type is
            // registered.
            foreach (PluginButtonTypeClass<GSMDocument> buttontype in this.ButtonTypes)
                buttontype.Plugin = this;

            // The plugin properties are built with no document and no plugin reference in this
            // class; ConvertCommand writes values under GUID keys for the display-status,
            // hide-read and two selected-color settings.
            PluginProperties.Add(new FolderSelectedItemBackgroundColorPluginProperty());
            PluginProperties.Add(new FolderSelectedItemForegroundColorPluginProperty());
            PluginProperties.Add(new FolderDisplayStatusAsTextPluginProperty());
            PluginProperties.Add(new FolderHideReadStatusPluginProperty());

            foreach (PluginButtonTypeClass<GSMDocument> buttontype in this.ButtonTypes)
                buttontype.Plugin = this;

            // Variables take the document in their constructor; Notify later finds them by ID when
            // the host reports a changed variable value.
            Variables.Add(new NewMessageTextVariable(_document));
            Variables.Add(new NewMessageRecipientVariable(_document));
            Variables.Add(new OutgoingCallRecipientVariable(_document));
            // This reference has to be set before the host can route notifications, since a
            // variable may need the plugin when OnVariableChangedNotify runs.
            foreach (PluginVariableClass variable in this.Variables)
                variable.Plugin = this;
        }

        /// <summary>
        /// The text comes straight from resources, so it changes only with the resource file.
        /// </summary>
        public override string PluginPropertiesText
        {
            get { return Properties.Resources.PluginPropertiesText; }
        }

        /// <summary>
        /// Host events arrive as a raw integer and are cast to NotifyConstants; only ContactChange
        /// and VariableChanged are handled, and any other value passes through the switch with no
        /// effect.
        /// </summary>
        public override void Notify(int notifyID, string extraInformation)
        {
            // Before a successful UserLoggedIn, or after PrepareSwitchUser, every notification is
            // dropped, so the document is not asked to react while it is deactivated.
            if (!_isInitialized)
                return;

            switch ((NotifyConstants) notifyID)
            {
                // Contact changes are forwarded without the extra information, so the document has
                // to work out what changed by itself.
                case NotifyConstants.ContactChange:
                    _document.OnContactesChanged();
                    break;
                case NotifyConstants.VariableChanged:
                    {
                        string variableId;
                        string variableValue;
                        // extraInformation carries both the variable ID and its new value; the
                        // helper splits it into the two out values.
                        PluginVariableClass.ParseVariableChangedNotify(extraInformation, out variableId,
                                                                       out variableValue);

                        // IDs are compared with ==, which is ordinal and case-sensitive; every
                        // variable with a matching ID is told the new value, and when none matches
                        // the notification is dropped.
                        foreach (PluginVariableClass variable in this.Variables)
                        {
                            if (variable.ID == variableId)
                                variable.OnVariableChangedNotify(variableValue);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Refuses to open the dialog on non-premium installs; otherwise it saves the dialog's
        /// choices only on OK, and tells the document about the close in both cases.
        /// </summary>
        public override void ShowConfigureDialog()
        {
            // A non-premium install gets only a message box, and OnSettingsDialogClosed is not
            // called on this path.
            if (!DisplayDocument.Application.IsPremium)
            {
                CommunicatorMessageBox.Show(Properties.Resources.GSMPluginName,
                                            Properties.Resources.NotPremiumMessage);
                return;
            }

            // The dialog is given the document, so it can work on the live connection state while
            // it is open.
            var dialog = new Forms.ConfigureDialog(_document);
            // The port is read before the dialog opens so that OnSettingsDialogClosed can compare
            // the old port with the one now in settings, for example 3 before and 5 after an OK,
            // or 3 and 3 after a cancel.
            int prevPort = Properties.Settings.Default.ComPort;
            // On OK the four choices are copied into Settings.Default and saved; on any other
            // result Reload throws away unsaved in-memory changes, so settings fall back to their
            // last saved values.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Properties.Settings.Default.ComPort = dialog.SelectedComPort;
                Properties.Settings.Default.DeletingMessagesAction = dialog.SelectedDeletingSMSAction;
                Properties.Settings.Default.PromptOutboxOnConnect = dialog.SelectedPromptOnConnect;
                Properties.Settings.Default.WelcomeMessageAction = dialog.SelectedWelcomeMessageAction;
                Properties.Settings.Default.Save();
            }
            else
                Properties.Settings.Default.Reload();

            // Called after both OK and cancel, so the document always sees the settings as they
            // stand once the dialog has closed.
            _document.OnSettingsDialogClosed(prevPort);
        }

        /// <summary>
        /// Host hook before the user switches: the document is deactivated only if it was
        /// activated, and the flag is cleared so that a second call does nothing and Notify goes
        /// quiet.
        /// </summary>
        public override void PrepareSwitchUser()
        {
            if (_isInitialized)
            {
                _document.Deactivate();
                _isInitialized = false;
            }
        }

        /// <summary>
        /// The document is activated only when both checks pass; otherwise _isInitialized stays
        /// false and the document stays inactive until a later login passes them.
        /// </summary>
        public override void UserLoggedIn(string userName)
        {
            // These premium and language checks are the same pair used in UserSettings, and
            // ShowConfigureDialog checks premium again, so all three paths agree on when GSM is
            // available.
            if (DisplayDocument.Application.IsPremium &&
                LanguageHelper.LanguageSupportsGSM(DisplayDocument.Application.ProgramLanguage))
            {
                _document.Activate();
                _isInitialized = true;
            }
        }

        /// <summary>
        /// The base class stores the display first, so DisplayDocument in this class and
        /// _document.DisplayDocument refer to the same instance afterwards.
        /// </summary>
        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            base.SetDisplayDocument(displayDocument);
            _document.DisplayDocument = displayDocument;

            // A null display means the display is going away, and the document releases its
            // resources through CleanUp; a non-null display only triggers the language check.
            if (displayDocument != null)
            {
                // When the program language does not support GSM, the configure entry is hidden;
                // nothing in this class sets ShowConfigure back to true afterwards.
                if (!LanguageHelper.LanguageSupportsGSM(_document.DisplayDocument.Application.ProgramLanguage))
                    ShowConfigure = false;
            }
            else
            {
                _document.CleanUp();
            }
        }

        /// <summary>
        /// The three lists are passed by reference straight into the dialog; the method itself only
        /// turns the dialog result into true for OK and false for any other result.
        /// </summary>
        public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> propertiesPage,
                                                        ref List<PluginPropertyValue> _propertiesDisplay,
                                                        ref List<PluginPropertyValue> propertiesAllPages)
        {
            PluginPropertiesDialog dialog = new PluginPropertiesDialog(DisplayDocument, this,
                                                                       ref propertiesPage,
                                                                       ref _propertiesDisplay,
                                                                       ref propertiesAllPages);

            if (dialog.ShowDialog() == DialogResult.OK)
                return true;
            return false;
        }

        /// <summary>
        /// Converts one script line: the command name is matched case-insensitively against each
        /// known name, and a match appends output to the shared converter and returns true; an
        /// unknown name returns false so the caller knows this plugin did not handle it.
        /// </summary>
        public override bool ConvertCommand(string line)
        {
            // The parser splits the line into a command name and positional parameters;
            // GetParameter and GetStringParameter later read them by zero-based index.
            var commandParser = new Version3ScriptCommandParser(line);
            string command = commandParser.GetCommand();
            // The converter comes from the application and collects the output; each branch below
            // only appends to it and never reads back what it holds.
            Version3CommandConverter converter =
                DisplayDocument.Application.Tools.CommandConverter;

            #region Commands

            // string.Compare with true as the third argument ignores case, so
            // "textmessaging.cleardeleteditems" also matches; the names are all different, so at
            // most one branch matches.
            if (string.Compare(command, "TextMessaging.ClearDeletedItems", true) == 0)
            {
                converter.AddCommand("{E0FFE481-549F-4b18-9333-3144DA543D24}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.Configure", true) == 0)
            {
                converter.AddCommand("{78A096FC-1FB9-426e-BC44-122FCF0C6D4F}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.CreateNewMessage", true) == 0)
            {
                converter.AddCommand("{53AFB1B6-F721-477d-AD0E-D3B498B6EE23}");
                // All four CreateNewMessage variants map to one command, and the NewMessageOption
                // parameter selects the mode as the integer value of CreateNewMessageOption. Changing the
                // enum values would change the meaning of already converted scripts.
                converter.AddParameter("NewMessageOption", ((int) CreateNewMessageOption.CreateNewMessageAsBlank).ToString());
                return true;
            }
            // Forward, reply and draft share the GUID with CreateNewMessage and differ only in the
            // NewMessageOption value.
            if (string.Compare(command, "TextMessaging.CreateNewMessageAsForward", true) == 0)
            {
                converter.AddCommand("{53AFB1B6-F721-477d-AD0E-D3B498B6EE23}");
                converter.AddParameter("NewMessageOption", ((int) CreateNewMessageOption.CreateNewMessageAsForward).ToString());
                return true;
            }
            if (string.Compare(command, "TextMessaging.CreateNewMessageAsReply", true) == 0)
            {
                converter.AddCommand("{53AFB1B6-F721-477d-AD0E-D3B498B6EE23}");
                converter.AddParameter("NewMessageOption", ((int) CreateNewMessageOption.CreateNewMessageAsReply).ToString());
                return true;
            }
            if (string.Compare(command, "TextMessaging.CreateNewMessageFromDraft", true) == 0)
            {
                converter.AddCommand("{53AFB1B6-F721-477d-AD0E-D3B498B6EE23}");
                // The draft command is written with CreateNewMessageAsEdit, so opening a draft
                // becomes an edit of an existing message.
                converter.AddParameter("NewMessageOption", ((int) CreateNewMessageOption.CreateNewMessageAsEdit).ToString());
                return true;
            }
            // Plain commands like this one carry no parameters, so converting them only appends
            // the command GUID.
            if (string.Compare(command, "TextMessaging.DeleteSelectedMessage", true) == 0)
            {
                converter.AddCommand("{32C79151-AA59-4d21-99C5-228F17CBB0C9}");
                return true;
            }
            // Receiver-from-contacts and receiver-from-text-storage each get their own GUID,
            // unlike the call commands further down, which share one.
            if (string.Compare(command, "TextMessaging.NewMessageReceiverFromContacts", true) == 0)
            {
                converter.AddCommand("{C0FBAE13-8A2D-430c-82A3-E84796912E11}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.NewMessageReceiverFromTextStorage", true) == 0)
            {
                converter.AddCommand("{F625C648-D69F-45c9-AA66-6136CC22EF42}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.NewMessageTextFromTextStorage", true) == 0)
            {
                converter.AddCommand("{03C4F07D-5037-46bc-A84B-7B97A1EAB272}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.NewMessageReceiverToTextStorage", true) == 0)
            {
                converter.AddCommand("{AAA704A2-8CE1-4952-ABAF-1EF0389A8390}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.NewMessageTextToTextStorage", true) == 0)
            {
                converter.AddCommand("{BCACF1AC-16BD-4e51-AECD-7612C55D0F91}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.Reconnect", true) == 0)
            {
                converter.AddCommand("{9BDC764B-7059-42ec-8EF9-A24F384058A1}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.RestoreSelectedMessage", true) == 0)
            {
                converter.AddCommand("{69AC5FE2-E2D3-4dc1-AAEF-D4C941FE3E3D}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.SaveNewMessage", true) == 0)
            {
                converter.AddCommand("{EDF5E0C8-025B-4f96-9EFE-0B9F2342A7DC}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.ScrollContactListDown", true) == 0)
            {
                converter.AddCommand("{74C186CC-D64C-4365-8E01-2E6248E017FB}");
                // The scroll commands for the contact list, the folder and the selected message
                // each collapse their up and down forms into one command, and the direction is
                // stored as the integer value of ScrollDirection.
                converter.AddParameter("ScrollDirection", ((int) PluginUtilities.Forms.ScrollDirection.Down).ToString());
                return true;
            }
            if (string.Compare(command, "TextMessaging.ScrollContactListUp", true) == 0)
            {
                converter.AddCommand("{74C186CC-D64C-4365-8E01-2E6248E017FB}");
                converter.AddParameter("ScrollDirection", ((int) PluginUtilities.Forms.ScrollDirection.Up).ToString());
                return true;
            }
            if (string.Compare(command, "TextMessaging.ScrollFolderDown", true) == 0)
            {
                converter.AddCommand("{4FB8EA36-EF62-4d3f-9F7D-5CCB20BBDBCD}");
                converter.AddParameter("ScrollDirection", ((int) PluginUtilities.Forms.ScrollDirection.Down).ToString());
                return true;
            }
            if (string.Compare(command, "TextMessaging.ScrollFolderUp", true) == 0)
            {
                converter.AddCommand("{4FB8EA36-EF62-4d3f-9F7D-5CCB20BBDBCD}");
                converter.AddParameter("ScrollDirection", ((int) PluginUtilities.Forms.ScrollDirection.Up).ToString());
                return true;
            }
            if (string.Compare(command, "TextMessaging.ScrollSelectedMessageDown", true) == 0)
            {
                converter.AddCommand("{8F7CD8E1-17C1-4d67-8536-C9E65570C839}");
                converter.AddParameter("ScrollDirection", ((int) PluginUtilities.Forms.ScrollDirection.Down).ToString());
                return true;
            }
            if (string.Compare(command, "TextMessaging.ScrollSelectedMessageUp", true) == 0)
            {
                converter.AddCommand("{8F7CD8E1-17C1-4d67-8536-C9E65570C839}");
                converter.AddParameter("ScrollDirection", ((int) PluginUtilities.Forms.ScrollDirection.Up).ToString());
                return true;
            }
            if (string.Compare(command, "TextMessaging.SelectSentItems", true) == 0)
            {
                converter.AddCommand("{FFAA803A-290F-4269-BC19-1FAA2AA5A2F1}");
                // The five folder selections share one command, and the folder is passed as the
                // integer value of GSMContracts.FolderType.
                converter.AddParameter("Folder", ((int) GSMContracts.FolderType.Sent).ToString());
                return true;
            }
            if (string.Compare(command, "TextMessaging.SelectDeletedItems", true) == 0)
            {
                converter.AddCommand("{FFAA803A-290F-4269-BC19-1FAA2AA5A2F1}");
                converter.AddParameter("Folder", ((int) GSMContracts.FolderType.Deleted).ToString());
                return true;
            }
            if (string.Compare(command, "TextMessaging.SelectDrafts", true) == 0)
            {
                converter.AddCommand("{FFAA803A-290F-4269-BC19-1FAA2AA5A2F1}");
                converter.AddParameter("Folder", ((int) GSMContracts.FolderType.Drafts).ToString());
                return true;
            }
            if (string.Compare(command, "TextMessaging.SelectInbox", true) == 0)
            {
                converter.AddCommand("{FFAA803A-290F-4269-BC19-1FAA2AA5A2F1}");
                converter.AddParameter("Folder", ((int) GSMContracts.FolderType.Inbox).ToString());
                return true;
            }
            if (string.Compare(command, "TextMessaging.SelectOutbox", true) == 0)
            {
                converter.AddCommand("{FFAA803A-290F-4269-BC19-1FAA2AA5A2F1}");
                converter.AddParameter("Folder", ((int) GSMContracts.FolderType.Outbox).ToString());
                return true;
            }
            // The message to select is not passed on; only the command GUID is written.
            if (string.Compare(command, "TextMessaging.SelectMessage", true) == 0)
            {
                converter.AddCommand("{735330AF-C959-485d-8014-EF694A39579B}");
                return true;
            }
            // Parameter 0 is the receiver and parameter 1 is the body, although the output lists
            // Body before Receiver; both are copied through unchanged.
            if (string.Compare(command, "TextMessaging.SendMessage", true) == 0)
            {
                converter.AddCommand("{9074788F-FC3C-455a-A916-5973F1F870CD}");
                string receiver = commandParser.GetParameter(0);
                string body = commandParser.GetParameter(1);

                // false.ToString() yields "False", so this parameter's value is the capitalized
                // Boolean string.
                converter.AddParameter("BodyFromMessageWindow", false.ToString());
                converter.AddParameter("Body", body);
                converter.AddParameter("Receiver", receiver);

                return true;
            }
            // The text-storage variant writes the same GUID with BodyFromMessageWindow set to
            // "True" and no Body parameter at all, so the body has to come from the message window
            // when the command runs.
            if (string.Compare(command, "TextMessaging.SendMessageFromTextStorage", true) == 0)
            {
                converter.AddCommand("{9074788F-FC3C-455a-A916-5973F1F870CD}");
                string receiver = commandParser.GetParameter(0);

                converter.AddParameter("BodyFromMessageWindow", true.ToString());
                converter.AddParameter("Receiver", receiver);

                return true;
            }
            if (string.Compare(command, "TextMessaging.SendNewMessage", true) == 0)
            {
                converter.AddCommand("{B1E0D194-3350-4a39-96E4-81FC06B62978}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.SendOutbox", true) == 0)
            {
                converter.AddCommand("{609247F8-66A3-457e-AD14-BFCEF6008B57}");
                return true;
            }
            // Without custom text the speak string is fixed to "%b", which the speak command
            // receives as it stands; parameter 0 then only decides whether to wait.
            if (string.Compare(command, "TextMessaging.SpeakSelectedMessage", true) == 0)
            {
                converter.AddCommand("{A20FC632-6B45-48ce-BAB1-7D05B6D874CF}");
                bool waitUntilCompletion = false;
                string parameter = commandParser.GetParameter(0);
                // Only the exact strings "true" and "True" turn waiting on; "TRUE", "1" or any
                // other value leaves it false, and the result is written as "True" or "False".
                if (parameter.Equals("true") || parameter.Equals("True"))
                    waitUntilCompletion = true;

                converter.AddParameter("SpeakSelectedMessageString", "%b");
                converter.AddParameter("SpeakSelectedMessageWaitUntilFinished", waitUntilCompletion.ToString());
                return true;
            }
            // The custom variant moves the wait flag to parameter 1, because parameter 0 holds the
            // text to speak, which is copied through unchanged.
            if (string.Compare(command, "TextMessaging.SpeakSelectedMessageCustomText", true) == 0)
            {
                converter.AddCommand("{A20FC632-6B45-48ce-BAB1-7D05B6D874CF}");
                string textToSpeak = commandParser.GetParameter(0);
                bool waitUntilCompletion = false;
                string parameter = commandParser.GetParameter(1);
                if (parameter.Equals("true") || parameter.Equals("True"))
                    waitUntilCompletion = true;

                converter.AddParameter("SpeakSelectedMessageString", textToSpeak);
                converter.AddParameter("SpeakSelectedMessageWaitUntilFinished", waitUntilCompletion.ToString());
                return true;
            }
            // Register commands bind a page object, named by parameter 0, to a button type GUID;
            // they do so only when the converter's source is a page, and from other sources they
            // still return true so the line counts as handled with no output.
            if (string.Compare(command, "TextMessaging.RegisterConnectionStatusObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{B9ED99E2-6329-4171-A96F-0957E34CDF27}", false);
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterConnectionStatusTextObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{6F015CE1-E4E0-4b2d-A7BE-CDCC90E1590C}", false);
                }

                return true;
            }
            // The contact-list and contact-picture-list registrations write the same button type
            // with the list flag true, so both objects end up as the same kind of list button.
            if (string.Compare(command, "TextMessaging.RegisterContactListObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{A25885F7-89E7-4ab9-9334-3596F41E47B5}", true);
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterContactPictureListObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{A25885F7-89E7-4ab9-9334-3596F41E47B5}", true);
                }

                return true;
            }
            // The six folder-count registrations share one button type and differ only in
            // FolderSizeProperty: InboxTotal 1, InboxUnread 2, Outbox 3, Deleted 4, Sent 5, Drafts
            // 6.
            if (string.Compare(command, "TextMessaging.RegisterDeletedCountObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{0689FED3-A70A-4fef-9461-A7B767C920BE}", false);
                    // The property is added after the button type registration for the same
                    // objectID, so it applies to the button just bound.
                    converter.AddPropertyToButton(objectID, "FolderSizeProperty", "4");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterDraftsCountObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{0689FED3-A70A-4fef-9461-A7B767C920BE}", false);
                    converter.AddPropertyToButton(objectID, "FolderSizeProperty", "6");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterInboxTotalCountObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{0689FED3-A70A-4fef-9461-A7B767C920BE}", false);
                    converter.AddPropertyToButton(objectID, "FolderSizeProperty", "1");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterInboxUnreadCountObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{0689FED3-A70A-4fef-9461-A7B767C920BE}", false);
                    converter.AddPropertyToButton(objectID, "FolderSizeProperty", "2");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterOutboxCountObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{0689FED3-A70A-4fef-9461-A7B767C920BE}", false);
                    converter.AddPropertyToButton(objectID, "FolderSizeProperty", "3");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterSentCountObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{0689FED3-A70A-4fef-9461-A7B767C920BE}", false);
                    converter.AddPropertyToButton(objectID, "FolderSizeProperty", "5");
                }

                return true;
            }
            // The folder-item registrations (message, received date, sender, sender picture,
            // status) pass true as the last argument, while the single-value registrations such as
            // the folder counts pass false.
            if (string.Compare(command, "TextMessaging.RegisterFolderItemMessageObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{B7095808-99EF-47d6-BE56-18474CFA1FD0}", true);
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterFolderItemReceivedDateObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{18C055B9-27E2-4815-9004-E449805E626D}", true);
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterFolderItemSenderObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{9DEAB88D-515B-4e58-8410-AD65F69FF4E3}", true);
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterFolderItemSenderPictureObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{B15F0EFF-EFFC-4535-B6CC-7B57BAB80400}", true);
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterFolderItemStatusObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{9665E047-CA1A-4edd-907D-9C6DECA8B8DF}", true);
                }

                return true;
            }
            // The new-message registrations share one button type; NewMessageProperty picks the
            // part shown: 0 receiver, 1 receiver picture, 2 text.
            if (string.Compare(command, "TextMessaging.RegisterNewMessageReceiverObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{FAF8E4C0-9138-493e-908D-8455D03BC515}", false);
                    converter.AddPropertyToButton(objectID, "NewMessageProperty", "0");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterNewMessageReceiverPictureObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{FAF8E4C0-9138-493e-908D-8455D03BC515}", false);
                    converter.AddPropertyToButton(objectID, "NewMessageProperty", "1");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterNewMessageTextObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{FAF8E4C0-9138-493e-908D-8455D03BC515}", false);
                    converter.AddPropertyToButton(objectID, "NewMessageProperty", "2");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterScrollStatusContactsObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID,
                                                          "{F9C7A313-40B6-4c55-B38C-C092712D4FA4}", false);
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterScrollStatusFolderObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{DB42E70F-BA2E-4a34-AEC4-2A66FB21E008}", false);
                }

                return true;
            }
            // Selected-message registrations share one button type with SelectedMessageProperty 0
            // sender, 1 date, 2 text, 3 sender picture.
            if (string.Compare(command, "TextMessaging.RegisterSelectedMessageDateTextObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{F249361F-7F0D-4905-A3EE-FD1D88CC04FC}", false);
                    converter.AddPropertyToButton(objectID, "SelectedMessageProperty", "1");
                }

                return true;
            }
            // The time registration writes the same property value 1 as the date registration, so
            // both produce identical output for their object.
            if (string.Compare(command, "TextMessaging.RegisterSelectedMessageTimeObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{F249361F-7F0D-4905-A3EE-FD1D88CC04FC}", false);
                    converter.AddPropertyToButton(objectID, "SelectedMessageProperty", "1");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterSelectedMessageSenderObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{F249361F-7F0D-4905-A3EE-FD1D88CC04FC}", false);
                    converter.AddPropertyToButton(objectID, "SelectedMessageProperty", "0");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterSelectedMessageSenderPictureObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{F249361F-7F0D-4905-A3EE-FD1D88CC04FC}", false);
                    converter.AddPropertyToButton(objectID, "SelectedMessageProperty", "3");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterSelectedMessageTextObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{F249361F-7F0D-4905-A3EE-FD1D88CC04FC}", false);
                    converter.AddPropertyToButton(objectID, "SelectedMessageProperty", "2");
                }

                return true;
            }
            // Signal quality and the unread flag each map to their own button type with no extra
            // property.
            if (string.Compare(command, "TextMessaging.RegisterSignalQualityObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{21453690-2CD3-4e03-AEE4-98E5EDFB4D24}", false);
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterUnreadMessagesFlagPictureObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{EB11AB84-3640-4bd2-824C-DBB40A424002}", false);
                }

                return true;
            }
            // The display-status and hide-read options become plugin properties set to
            // bool.TrueString ("True"), written on the page or on the display depending on the
            // converter's source; any other source writes nothing but still returns true.
            if (string.Compare(command, "TextMessaging.DisplayStatusAsText", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                    converter.AddPluginPropertyToPage("{A01FCD4B-6F58-4e06-8EB3-C8E5F3AA3E4E}", bool.TrueString);
                    // ReSharper disable RedundantIfElseBlock
                else if (converter.Source == CommandConverterSource.Display)
                    converter.AddPluginPropertyToDisplay("{A01FCD4B-6F58-4e06-8EB3-C8E5F3AA3E4E}", bool.TrueString);
                // ReSharper restore RedundantIfElseBlock

                return true;
            }
            if (string.Compare(command, "TextMessaging.HideReadStatus", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                    converter.AddPluginPropertyToPage("{28F6E603-7A0D-4032-825A-C2B88CB715A6}", bool.TrueString);
                // ReSharper disable RedundantIfElseBlock
                else if (converter.Source == CommandConverterSource.Display)
                    converter.AddPluginPropertyToDisplay("{28F6E603-7A0D-4032-825A-C2B88CB715A6}", bool.TrueString);
                // ReSharper restore RedundantIfElseBlock

                return true;
            }
            // The hex color from parameter 0 becomes a Color, and ColorTranslator.ToWin32 packs it
            // as red | green << 8 | blue << 16, so red (255,0,0) is stored as "255" and blue
            // (0,0,255) as "16711680".
            if (string.Compare(command, "TextMessaging.SetSelectedBGColor", true) == 0)
            {
                Color color = V3ColorTranslator.FromHexRGB(commandParser.GetStringParameter(0));
                int rgbtripplet = ColorTranslator.ToWin32(color);
                // The packed integer is written as decimal text under the property GUID, to the
                // page or to the display; other sources write nothing.
                if (converter.Source == CommandConverterSource.Page)
                    converter.AddPluginPropertyToPage("{F52662A1-4C01-4bf9-9014-216CA8F80A54}",
                                                      rgbtripplet.ToString());
                // ReSharper disable RedundantIfElseBlock
                else if (converter.Source == CommandConverterSource.Display)
                    converter.AddPluginPropertyToDisplay("{F52662A1-4C01-4bf9-9014-216CA8F80A54}",
                                                         rgbtripplet.ToString());
                // ReSharper restore RedundantIfElseBlock

                return true;
            }
            // Same conversion as the background color, written under the selected-foreground
            // property GUID instead.
            if (string.Compare(command, "TextMessaging.SetSelectedColor", true) == 0)
            {
                Color color = V3ColorTranslator.FromHexRGB(commandParser.GetStringParameter(0));
                int rgbtripplet = ColorTranslator.ToWin32(color);
                if (converter.Source == CommandConverterSource.Page)
                    converter.AddPluginPropertyToPage("{45D114A4-FED0-4bb6-8C62-A2190D824A90}",
                                                      rgbtripplet.ToString());
                // ReSharper disable RedundantIfElseBlock
                else if (converter.Source == CommandConverterSource.Display)
                    converter.AddPluginPropertyToDisplay("{45D114A4-FED0-4bb6-8C62-A2190D824A90}",
                                                         rgbtripplet.ToString());
                // ReSharper restore RedundantIfElseBlock

                return true;
            }
            // The connected and disconnected color commands are accepted with no output, so
            // scripts that contain them convert without the line being reported as unknown.
            if (string.Compare(command, "TextMessaging.SetConnectedColor", true) == 0)
            {
                return true;
            }
            if (string.Compare(command, "TextMessaging.SetDisconnectedColor", true) == 0)
            {
                return true;
            }
            // Dial, Answer, PlaceCall and PlaceCallOrAnswer all write this same GUID with no
            // parameters, so they convert to one identical command.
            if (string.Compare(command, "TextMessaging.Dial", true) == 0)
            {
                converter.AddCommand("{A3BC1A96-A0BA-4cdd-8026-39959BCE54BA}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.HangUp", true) == 0)
            {
                converter.AddCommand("{CD6EC3F4-B510-48f2-877B-365FFAAFD859}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.Answer", true) == 0)
            {
                converter.AddCommand("{A3BC1A96-A0BA-4cdd-8026-39959BCE54BA}");
                return true;
            }
            // Every call-receiver and call-contact command, whether from contacts or from text
            // storage, writes this one GUID with no parameters, so where the number comes from is
            // not carried over.
            if (string.Compare(command, "TextMessaging.CallReceiverFromContacts", true) == 0)
            {
                converter.AddCommand("{225B6429-776A-4a40-A2D4-B50B603578BA}");
                return true;
            }
            // Call registrations share one button type; CallProperty picks what is shown: 0
            // receiver or contact, 1 their picture, 2 call status, 3 ready picture, 4 call
            // duration.
            if (string.Compare(command, "TextMessaging.RegisterCallReceiverObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{E5B81C0B-21BD-484f-B674-BD82F23F2B6A}", false);
                    converter.AddPropertyToButton(objectID, "CallProperty", "0");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterCallReceiverPictureObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{E5B81C0B-21BD-484f-B674-BD82F23F2B6A}", false);
                    converter.AddPropertyToButton(objectID, "CallProperty", "1");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterCallStatusObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{E5B81C0B-21BD-484f-B674-BD82F23F2B6A}", false);
                    converter.AddPropertyToButton(objectID, "CallProperty", "2");
                }

                return true;
            }
            // The ready-status picture becomes a call button with CallProperty 3, while the
            // outgoing, in-progress and incoming status pictures below are hidden instead.
            if (string.Compare(command, "TextMessaging.RegisterStatusReadyPictureObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{E5B81C0B-21BD-484f-B674-BD82F23F2B6A}", false);
                    converter.AddPropertyToButton(objectID, "CallProperty", "3");
                }

                return true;
            }
            // For these picture objects the converter hides the object named by parameter 0 rather
            // than binding it to a button type, and only when the source is a page.
            if (string.Compare(command, "TextMessaging.RegisterStatusOutgoingCallPictureObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.HideObject(objectID);
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterStatusCallInProgressPictureObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.HideObject(objectID);
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterStatusIncomingCallPictureObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.HideObject(objectID);
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.CallReceiverFromTextStorage", true) == 0)
            {
                converter.AddCommand("{225B6429-776A-4a40-A2D4-B50B603578BA}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterCallDurationObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{E5B81C0B-21BD-484f-B674-BD82F23F2B6A}", false);
                    converter.AddPropertyToButton(objectID, "CallProperty", "4");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.CallContactFromContacts", true) == 0)
            {
                converter.AddCommand("{225B6429-776A-4a40-A2D4-B50B603578BA}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterCallContactObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{E5B81C0B-21BD-484f-B674-BD82F23F2B6A}", false);
                    converter.AddPropertyToButton(objectID, "CallProperty", "0");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.RegisterCallContactPictureObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.RegisterCommandToButtonType(objectID, "{E5B81C0B-21BD-484f-B674-BD82F23F2B6A}", false);
                    converter.AddPropertyToButton(objectID, "CallProperty", "1");
                }

                return true;
            }
            if (string.Compare(command, "TextMessaging.CallContactFromTextStorage", true) == 0)
            {
                converter.AddCommand("{225B6429-776A-4a40-A2D4-B50B603578BA}");
                return true;
            }
            // The two show-contacts commands are accepted with no output, like the connection
            // colors above.
            if (string.Compare(command, "TextMessaging.ShowCallContacts", true) == 0)
            {
                return true;
            }
            if (string.Compare(command, "TextMessaging.ShowTextMessagingContacts", true) == 0)
            {
                return true;
            }
            if (string.Compare(command, "TextMessaging.PlaceCall", true) == 0)
            {
                converter.AddCommand("{A3BC1A96-A0BA-4cdd-8026-39959BCE54BA}");
                return true;
            }
            if (string.Compare(command, "TextMessaging.PlaceCallOrAnswer", true) == 0)
            {
                converter.AddCommand("{A3BC1A96-A0BA-4cdd-8026-39959BCE54BA}");
                return true;
            }

            // The no-contacts message object is hidden in the same way as the call-status
            // pictures.
            if (string.Compare(command, "TextMessaging.RegisterNoContactsMessageObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.Page)
                {
                    string objectID = commandParser.GetParameter(0);
                    converter.HideObject(objectID);
                }

                return true;
            }

            #endregion

            // Reached only when no name matched; false tells the caller this line is not a command
            // of this plugin.
            return false;
        }

        /// <summary>
        /// Offers the GSM settings directory for export; it returns null rather than an empty list
        /// whenever there is nothing to export.
        /// </summary>
        public override List<PluginUserSetting> UserSettings()
        {
            // The same premium and language checks as UserLoggedIn; when either fails, no settings
            // are offered.
            if (!DisplayDocument.Application.IsPremium ||
                !LanguageHelper.LanguageSupportsGSM(DisplayDocument.Application.ProgramLanguage))
                return null;

            var settings = new List<PluginUserSetting>();

            // The setting is tagged as application settings through the int value of
            // ExportSettingsType.ApplicationSettings.
            var folders = new PluginUserSetting(Properties.Resources.GSMUserSettingsName,
                                                Properties.Resources.GSMUserSettingsDescription,
                                                (int)ExportSettingsType.ApplicationSettings);

            // The directory is offered only if it exists and Directory.GetFiles finds at least one
            // file directly inside it; a directory that holds only subdirectories counts as empty.
            if (Directory.Exists(Properties.Settings.Default.DirectoryPath))
            {
                string[] files = Directory.GetFiles(Properties.Settings.Default.DirectoryPath);
                if (files.Length > 0)
                    folders.AddUserSettingsPath(Properties.Settings.Default.DirectoryPath, true, false);
            }

            // The count is above zero only when the path was added, so the result is a one-element
            // list in that case and null otherwise.
            if (folders.GetUserSettingsCount() > 0)
            {
                settings.Add(folders);
                return settings;
            }

            // Reached when the directory is missing or has no top-level files.
            return null;
        }
    }
}
