/*
 * Registers a chat plugin with the host while keeping its features inert. Each command class
 * defined here runs through DeprecatedChatCommand, whose sealed Execute only shows a deprecation
 * message box and then clears a shared static flag. Each button type here derives from
 * DeprecatedChatButtonType, whose sealed UpdateButton does nothing. The ChatPlugin constructor
 * fills the Commands, ButtonTypes, PluginProperties and Variables lists and gives the entries one
 * shared Engine.DummyChatDocument instance. Notify sets the static flag back to true on certain
 * host notifications, and two small user controls translate between checked boxes and a chosen
 * value.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.ChatPlugin.ButtonTypes;
using LanriNia.Communicator.ChatPlugin.Properties;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.ChatPlugin.Commands;
using LanriNia.Communicator.ChatPlugin.PluginProperties;
using LanriNia.Communicator.ChatPlugin.PluginVariables;

namespace LanriNia.Communicator.ChatPlugin
{
    namespace ButtonTypesEventHandlers
    {
        /// <summary>
        /// Event data holding a single flag, UpdateLoginInfo, that only the constructor sets; there
        /// is no setter, so a handler reads exactly the value the sender passed in.
        /// </summary>
        public class SettingsChangedEventArgs : EventArgs
        {
            #region variables and constants
            bool _updateLoginInfo;
            #endregion
            #region constructors and destructors
            public SettingsChangedEventArgs(bool updateLoginInfo)
            {
                _updateLoginInfo = updateLoginInfo;
            }
            #endregion
            #region properties
            public bool UpdateLoginInfo            { get { return _updateLoginInfo; } }
            #endregion
        }
    }
    namespace ButtonTypes
    {
        // Summary:
        //     Base class for every communicator button type specific by this plugin.
        internal class DeprecatedChatButtonType : PluginButtonTypeClass<IChatDocument>
        {
            #region constructors and destructors
            // Summary:
            //     This constructor creates a new instances of this class.
            // Parameters:
            //   id:
            //     Id of communicator button type. Note: Ids have the form "{...GUID...}". You
            //     can create it from "Tools" in the menu of Visual Studio. Don't change it
            //     for future compatibility!
            //
            //   name:
            //     The human readable name for this communicator button type. Use a separate
            //     resource file in your project to have the possibility to define it for several
            //     languages.
            //
            //   description:
            //     The human readable description for this communicator button type. Use a separate
            //     resource file in your project to have the possibility to define it for several
            //     languages.
            //
            //   group:
            //     The group, this communicator button type should be placed in this plugin.
            //     Use a separate resource file in your project to have the possibility to define
            //     it for several languages.
            //
            //   subGroup:
            //     The subgroup, this communicator button type should be placed in this plugin.
            //     Use a separate resource file in your project to have the possibility to define
            //     it for several languages.
            internal DeprecatedChatButtonType(string id, string name, string description, string group, string subGroup)
                : base(id, name, description, group, subGroup)
            {
            }
            #endregion
            #region methods
            // Summary:
            //     Updates all existing button instances of this button type. Does nothing,
            //     because this plugin is deprecated.
            // Parameters:
            //   buttonID:
            //     The Id of the button that property values are updated.
            //
            //   properties:
            //     The ChoosableProperties of the button that is updated. They appear in the
            //     same order as specified in the button type. If the user changes the order
            //     of them, this is not regarded here.
            public sealed override void UpdateButton(int buttonID, List<IProperty> properties)
            {
                // Empty - DeprecatedPlugin.
            }
            #endregion
        }
        namespace User_Controls
        {
            internal partial class CurrentContactInfoType : ButtonPropertiesUserControl
            {
                // Summary:
                //     Gets the choosed info type set by this control.
                internal CurrentContact.InfoType ChoosedInfoType
                {
                    // Derives the result from the radio buttons in a fixed order: name is tested
                    // first, then pending, and anything else yields status. So status is also the
                    // answer when no button is checked, and if name and pending were somehow both
                    // checked, name would win. Example: after construction with pending, only
                    // _pendingMessageRadioButton is checked, the first test fails, the second
                    // succeeds, and pending is returned.
                    get
                    {
                        if (_nameRadioButton.Checked)
                            return CurrentContact.InfoType.name;
                        if (_pendingMessageRadioButton.Checked)
                            return CurrentContact.InfoType.pending;
                        else
                            return CurrentContact.InfoType.status;
                    }
                }
                #region constructors and destructors
                /// <summary>
                /// Preselects the radio button that matches the previously chosen value, so the
                /// control opens showing the current setting and the getter returns that value
                /// until the user changes it.
                /// </summary>
                internal CurrentContactInfoType(CurrentContact.InfoType previous)
                {
                    // Must run before the switch, because the radio button fields are only created
                    // inside InitializeComponent; touching them earlier would throw
                    // NullReferenceException.
                    InitializeComponent();

                    // The three buttons sit in the same Controls collection, so with the default
                    // AutoCheck behaviour checking one unchecks the others, and exactly one is
                    // selected after this switch.
                    switch (previous)
                    {
                        case CurrentContact.InfoType.name:
                            _nameRadioButton.Checked = true;
                            break;
                        case CurrentContact.InfoType.status:
                            _statusRadioButton.Checked = true;
                            break;
                        case CurrentContact.InfoType.pending:
                            _pendingMessageRadioButton.Checked = true;
                            break;
                        // Any value outside the three named members, such as (InfoType)7, falls
                        // back to checking name. The getter's own fallback for an unchecked set is
                        // status, but because this switch always checks one button, a freshly
                        // built control returns name for such input.
                        default:
                            _nameRadioButton.Checked = true;
                            break;
                    }
                }
                #endregion
            }
            public partial class NetworkTypeParameters : ButtonPropertiesUserControl
            {
                // Summary:
                //     True if the user chose the text format of the network.
                public bool UseText
                {
                    // Read live from the check box on each call, so it reflects the user's latest
                    // click rather than the constructor argument; the two flags are independent,
                    // and both or neither may be true.
                    get { return _textCheckBox.Checked; }
                }
                // Summary:
                //     True if the user chose the picture format of the network.
                public bool UsePicture
                {
                    get { return _pictureCheckBox.Checked; }
                }
                // Summary:
                //     Creates a new instance of this control.
                //
                // Parameters:
                //   useText:
                //     Set this to true if the user chose the text format of the network.
                //
                //   usePicture:
                //     Set this to true if the user chose the picture format of the network.
                public NetworkTypeParameters(bool useText, bool usePicture)
                {
                    // Creates the check boxes; the two assignments below would throw
                    // NullReferenceException if they ran before it.
                    InitializeComponent();
                    // Seeds both boxes from the arguments, so reading UseText and UsePicture
                    // before any user change returns the same pair that was passed in, e.g. (true,
                    // false) comes back as true and false.
                    _textCheckBox.Checked = useText;
                    _pictureCheckBox.Checked = usePicture;
                }
            }
        }
        /// <summary>
        /// The display name joins two resource strings with ": ". The six types whose name starts
        /// with Resources.CheckBox all follow this pattern and share
        /// CheckBoxStateButtonTypeDescription as their description.
        /// </summary>
        internal class AutomaticLoginCheckBox : DeprecatedChatButtonType
        {
            public AutomaticLoginCheckBox(IChatDocument document)
                : base(ButtonTypeID, Resources.CheckBox + ": " + Resources.CheckBoxAutomaticLogin, Resources.CheckBoxStateButtonTypeDescription, Resources.MainGroupName, Resources.SubSettings)
            {
            }
            public const string ButtonTypeID = "{E10FAFBF-F2EE-4417-94A6-58186F9F508C}";
        } internal class ContactBackground : DeprecatedChatButtonType
        {
            public ContactBackground(IChatDocument document)
                : base(ButtonTypeID, Resources.ContactBackgroundButtonTypeName, Resources.ContactBackgroundButtonTypeDescription, Resources.MainGroupName, Resources.SubContacts)
            {
            }
            /// <summary>
            /// ChooseContact reads this constant into its ConnectedButtonTypeIDs together with the
            /// ContactName and ContactStatus IDs, so changing the value changes which button type
            /// that command is connected to.
            /// </summary>
            public const string ButtonTypeID = "{BF7E3F44-73E1-4239-BDBB-FC657E6B173B}";
        } internal class ContactName : DeprecatedChatButtonType
        {
            public ContactName(IChatDocument document)
                : base(ButtonTypeID, Resources.ContactNameButtonTypeName, Resources.ContactNameButtonTypeDescription, Resources.MainGroupName, Resources.SubContacts)
            {
            }
            /// <summary>
            /// Also read by ChooseContact; the same coupling as the ContactBackground ID applies.
            /// </summary>
            public const string ButtonTypeID = "{B0F11446-25CB-450c-8B6F-A7428940490E}";
        } internal class ContactStatus : DeprecatedChatButtonType
        {
            public ContactStatus(IChatDocument document)
                : base(ButtonTypeID, Resources.ContactStatusButtonTypeName, Resources.ContactStatusButtonTypeDescription, Resources.MainGroupName, Resources.SubContacts)
            {
            }
            /// <summary>
            /// The third ID ChooseContact connects to; it must stay equal to the string that
            /// command adds.
            /// </summary>
            public const string ButtonTypeID = "{97F856DE-95BE-44ee-9C00-B16CA8C9F75E}";
        }
        /// <summary>
        /// Also holds the InfoType enum, which CurrentContactInfoType reads and writes through the
        /// qualified name CurrentContact.InfoType.
        /// </summary>
        internal class CurrentContact : DeprecatedChatButtonType
        {
            public CurrentContact(IChatDocument document)
                : base(ButtonTypeID, Resources.CurrentContactBTName, Resources.CurrentContactBTDescription, Resources.MainGroupName, Resources.SubContacts)
            {
            }
            /// <summary>
            /// Private, unlike the public IDs of most sibling types, so no other class can
            /// reference it.
            /// </summary>
            private const string ButtonTypeID = "{4CDF29BB-44BD-4737-B282-6223C9814E4D}";
            private const string InfoTypePropertyName = "InfoType";
            /// <summary>
            /// The explicit numbers pin each member's underlying value, so (InfoType)1 is status.
            /// CurrentContactInfoType maps these three members to its three radio buttons and turns
            /// any other value into name.
            /// </summary>
            public enum InfoType
            {
                name = 0,
                status = 1,
                pending = 2
            }
        }
        internal class LastPendingMessage : DeprecatedChatButtonType
        {
            public const string ButtonTypeID = "{E31399BE-9F08-4ae4-85F7-EA4E44174B57}";
            public LastPendingMessage(IChatDocument document)
                : base(ButtonTypeID, Resources.LastPendingMessageButtonTypeName, Resources.LastPendingMessageButtonTypeDescription, Resources.MainGroupName, Resources.SubSystem)
            {
            }
        }
        internal class LoginNameBT : DeprecatedChatButtonType
        {
            public LoginNameBT(IChatDocument docuement)
                : base(ButtonTypeID, Resources.LoginNameBTName, Resources.LoginNameBTDescription, Resources.MainGroupName, Resources.SubLogging)
            {
            }
            private const string ButtonTypeID = "{F3EF394B-4AD3-4b19-AA33-61791A39DD81}";
        }
        /// <summary>
        /// The login items come in pairs, such as LoginNameBT and this Default variant; each member
        /// of a pair is a separate registration with its own ID and resource strings.
        /// </summary>
        internal class LoginNameDefaultBT : DeprecatedChatButtonType
        {
            public LoginNameDefaultBT(IChatDocument docuement)
                : base(ButtonTypeID, Resources.LoginNameDefaultBTName, Resources.LoginNameDefaultBTDescription, Resources.MainGroupName, Resources.SubLogging)
            {
            }
            public const string ButtonTypeID = "{A0BA9773-2D67-42d4-9EE8-5BA51691CF10}";
        }
        internal class LoginPasswordBT : DeprecatedChatButtonType
        {
            public LoginPasswordBT(IChatDocument docuement)
                : base(ButtonTypeID, Resources.LoginPasswordBTName, Resources.LoginPasswordBTDescription, Resources.MainGroupName, Resources.SubLogging)
            {
            }
            private const string ButtonTypeID = "{7E834391-3FE8-493b-A2CF-0AA426D670D7}";
        }
        internal class LoginPasswordDefaultBT : DeprecatedChatButtonType
        {
            public LoginPasswordDefaultBT(IChatDocument docuement)
                : base(ButtonTypeID, Resources.LoginPasswordDefaultBTName, Resources.LoginPasswordDefaultBTDescription, Resources.MainGroupName, Resources.SubLogging)
            {
            }
            public const string ButtonTypeID = "{69D563FC-0BE9-45e7-BF77-621D7DC47D5A}";
        }
        internal class MessageHistoryScrollInfo : DeprecatedChatButtonType
        {
            public const string ButtonTypeID = "{1456DC92-5D14-43ce-88D2-7AEDED38DE12}";
            public MessageHistoryScrollInfo(IChatDocument document)
                : base(ButtonTypeID, Resources.MessageHistoryScrollInfoButtonTypeName, Resources.MessageHistoryScrollInfoButtonTypeDescription, Resources.MainGroupName, Resources.SubConversation)
            {
            }
        }
        internal class MyStatus : DeprecatedChatButtonType
        {
            public MyStatus(IChatDocument document)
                : base(ButtonTypeID, Resources.MyStatusButtonTypeName, Resources.MyStatusButtonTypeDescription, Resources.MainGroupName, Resources.SubLogging)
            {
            }
            public const string ButtonTypeID = "{0CAF9306-80CA-4930-B089-3E697C2156CF}";
        }
        internal class NetworkUsedForLogin : DeprecatedChatButtonType
        {
            public NetworkUsedForLogin(IChatDocument docuement)
                : base(ButtonTypeID, Resources.NetworkTypeForLoginBTName, Resources.NetworkTypeForLoginBTDescription, Resources.MainGroupName, Resources.SubLogging)
            {
            }
            public const string ButtonTypeID = "{34633B13-D941-42e3-AFE2-3EE5FB4747C5}";
        }
        internal class NetworkUsedForLoginDefault : DeprecatedChatButtonType
        {
            public NetworkUsedForLoginDefault(IChatDocument docuement)
                : base(ButtonTypeID, Resources.NetworkTypeForLoginDefaultBTName, Resources.NetworkTypeForLoginDefaultBTDescription, Resources.MainGroupName, Resources.SubLogging)
            {
            }
            public const string ButtonTypeID = "{0FE3FAB1-F500-4252-B5EC-BB67471A0F12}";
        }
        internal class NewestChatMessageHistoryButtonType : DeprecatedChatButtonType
        {
            public NewestChatMessageHistoryButtonType(IChatDocument document)
                : base(ButtonTypeID, Resources.NewestChatMessageHistoryButtonTypeName, Resources.NewestChatMessageHistoryButtonTypeDescription, Resources.MainGroupName, Resources.SubSystem)
            {
            }
            public const string ButtonTypeID = "{5A350808-FDFB-436A-9FB1-9251FE983E93}";
        }
        internal class NewestChatMessageSenderButtonType : DeprecatedChatButtonType
        {
            public NewestChatMessageSenderButtonType(IChatDocument document)
                : base(ButtonTypeID, Resources.NewestChatMessageSenderButtonTypeName, Resources.NewestChatMessageSenderButtonTypeDescription, Resources.MainGroupName, Resources.SubSystem)
            {
            }
            public const string ButtonTypeID = "{C6B718A0-8B75-475D-B047-64809BDF8264}";
        }
        internal class PendingMessage : DeprecatedChatButtonType
        {
            public PendingMessage(IChatDocument document)
                : base(ButtonTypeID, Resources.PendingMessageButtonTypeName, Resources.PendingMessageButtonTypeDescription, Resources.MainGroupName, Resources.SubContacts)
            {
            }
            public const string ButtonTypeID = "{5ACF8C25-DCFC-405a-9DA6-6CB50D30FDB4}";
        }
        internal class PendingMessagePopupCheckBox : DeprecatedChatButtonType
        {
            public PendingMessagePopupCheckBox(IChatDocument document)
                : base(ButtonTypeID, Resources.CheckBox + ": " + Resources.CheckBoxPendingMessagePopup, Resources.CheckBoxStateButtonTypeDescription, Resources.MainGroupName, Resources.SubSettings)
            {
            }
            public const string ButtonTypeID = "{BF3BDA16-23F8-4390-8F1B-D11ACA2E48F6}";
        }
        internal class PlayOtherSoundsCheckBox : DeprecatedChatButtonType
        {
            public PlayOtherSoundsCheckBox(IChatDocument document)
                : base(ButtonTypeID, Resources.CheckBox + ": " + Resources.CheckBoxPlayOther, Resources.CheckBoxStateButtonTypeDescription, Resources.MainGroupName, Resources.SubSettings)
            {
            }
            public const string ButtonTypeID = "{C49FD944-0383-482c-BCF2-E84A82313FC0}";
        }
        internal class ReadAllIncommingCheckBox : DeprecatedChatButtonType
        {
            public ReadAllIncommingCheckBox(IChatDocument document)
                : base(ButtonTypeID, Resources.CheckBox + ": " + Resources.CheckBoxReadAllIncomming, Resources.CheckBoxStateButtonTypeDescription, Resources.MainGroupName, Resources.SubSettings)
            {
            }
            public const string ButtonTypeID = "{5DCBAE60-0C64-431a-9E99-58F24DC3E634}";
        }
        internal class ReceivedMessages : DeprecatedChatButtonType
        {
            internal ReceivedMessages(IChatDocument doc)
                : base(ButtonTypeID, Resources.ReceivedMessageButtonTypeName, Resources.ReceivedMessageButtonTypeDescription, Resources.MainGroupName, Resources.SubConversation)
            {
            }
            /// <summary>
            /// SayMessage lists this ID in its ConnectedButtonTypeIDs; internal visibility is
            /// enough for that, because both classes are in the same assembly.
            /// </summary>
            internal const string ButtonTypeID = "{8919BA09-0A08-4d04-A99C-BB6A4778ED79}";
        }
        internal class ContactsScrollInfo : DeprecatedChatButtonType
        {
            public ContactsScrollInfo(IChatDocument document)
                : base(ButtonTypeID, Resources.ContactScrollInfoButtonTypeName, Resources.ContactScrollInfoButtonTypeDescription, Resources.MainGroupName, Resources.SubContacts)
            {
            }
            public const string ButtonTypeID = "{0AAD58A3-94D7-42a7-A975-598FDFE8A1F3}";
        }
        /// <summary>
        /// The only check-box type filed under the SubLogging sub-group; the other check-box types
        /// use SubSettings.
        /// </summary>
        internal class SaveLoginInfoCheckbox : DeprecatedChatButtonType
        {
            public SaveLoginInfoCheckbox(IChatDocument document)
                : base(ButtonTypeID, Resources.CheckBox + ": " + Resources.SaveInformationsChaeckBoxButtonTypeName, Resources.CheckBoxStateButtonTypeDescription, Resources.MainGroupName, Resources.SubLogging)
            {
            }
            public const string ButtonTypeID = "{3EB9CBCB-D5B5-4586-9172-9EE65343088A}";
        }
        internal class SoundOnPendingMessageCheckBox : DeprecatedChatButtonType
        {
            public SoundOnPendingMessageCheckBox(IChatDocument document)
                : base(ButtonTypeID, Resources.CheckBox + ": " + Resources.CheckBoxSoundOnPending, Resources.CheckBoxStateButtonTypeDescription, Resources.MainGroupName, Resources.SubSettings)
            {
            }
            public const string ButtonTypeID = "{721CE728-F7B0-4d7f-9DCF-0EFB6C98C672}";
        }
        internal class SupportedNetwork : DeprecatedChatButtonType
        {
            public SupportedNetwork(IChatDocument document)
                : base(ButtonTypeID, Resources.SupportedNetworkButtonTypeName, Resources.SupportedNetworkButtonTypeDescription, Resources.MainGroupName, Resources.SubLogging)
            {
            }
            public const string ButtonTypeID = "{58AC226F-A593-4053-B790-91AD2350049C}";
        }
        internal class UnreadMessage : DeprecatedChatButtonType
        {
            public UnreadMessage(IChatDocument document)
                : base(ButtonTypeID, Resources.UnreadMessageButtonTypeName, Resources.UnreadMessageButtonTypeDescription, Resources.MainGroupName, Resources.SubConversation)
            {
            }
            public const string ButtonTypeID = "{1024CD21-7701-4c50-AD32-B65E95F9ED83}";
        }
    }
    namespace Commands
    {
        // Summary:
        //     Base class for every communicator command specific by this plugin.
        public abstract class DeprecatedChatCommand : PluginCommandClass<IChatDocument>
        {
            // Summary:
            //     True until the deprecation message has been shown once.
            public static bool ShowMessage = true;
            #region constructors and destructors
            // Summary:
            //     Creates a new instance of this class.
            // Parameters:
            //   id:
            //     Id of communicator command. Note: Ids have the form "{...GUID...}". You can
            //     create it from "Tools" in the menu of Visual Studio. Don't change it for
            //     future compatibility!
            //
            //   name:
            //     The human readable name for this communicator command. Use a separate resource
            //     file in your project to have the possibility to define it for several languages.
            //
            //   description:
            //     The human readable description for this communicator command. Use a separate
            //     resource file in your project to have the possibility to define it for several
            //     languages.
            //
            //   group:
            //     The group, this communicator command should be placed in this plugin. Use
            //     a separate resource file in your project to have the possibility to define
            //     it for several languages.
            //
            //   subGroup:
            //     The subgroup, this communicator command should be placed in this plugin. Use
            //     a separate resource file in your project to have the possibility to define
            //     it for several languages.
            protected DeprecatedChatCommand(string id, string name, string description, string group, string subGroup)
                : base(id, name, description, group, subGroup)
            { }
            #endregion
            #region methods
            // Summary:
            //     This method is called by communicator to execute this Command. It only
            //     shows the deprecation message once.
            // Parameters:
            //   properties:
            //     The ExecutionProperties for this command. They appear in the same order as
            //     specified in the command. If the user changes the order of them, this is
            //     not regarded here.
            public sealed override void Execute(List<IProperty> properties)
            {
                // ShowMessage is static, so one flag is shared by every instance of every
                // subclass. The first Execute of any command shows the box, and the following ones
                // do nothing until Notify sets the flag back. Example: pressing AddContact and
                // then SetStatus after a display opens shows one message, for AddContact only.
                if (ShowMessage)
                {
                    LanriNia.Communicator.PluginUtilities.Displays.CommunicatorMessageBox.Show(Properties.Resources.ChatPluginName, Properties.Resources.DeprecatedChatPlugin);
                    // Clearing the flag is what limits the message to once per re-arm; without
                    // this line every command execution would show the box. The execution
                    // properties are not read, so arguments have no effect.
                    ShowMessage = false;
                }
            }
            #endregion
        }
        /// <summary>
        /// Like each command here, it adds only its ID and resource strings to the base class, so
        /// executing it just triggers the shared deprecation message.
        /// </summary>
        public class AddContact : DeprecatedChatCommand
        {
            #region variables and constants
            public const string CommandID = "{A32DD84C-294E-4e0a-A163-2E0FA58DB189}";
            #endregion
            #region constructors and destructors
            public AddContact()
                : base(CommandID, Resources.AddContactCommandName, Resources.AddContactCommandDescription, Resources.MainGroupName, Resources.SubContacts)
            {
            }
            #endregion
        }
        public class PendingMessagePopupOK : DeprecatedChatCommand
        {
            public const string CommandID = "{7D2F8733-6C5B-4c9b-B280-FAD692982525}";
            public PendingMessagePopupOK()
                : base(CommandID, Resources.PendingMessagePopupOkCommandName, Resources.PendingMessagePopupOkCommandDescription, Resources.MainGroupName, Resources.SubSystem)
            {
            }
        }
        public class SayMessage : DeprecatedChatCommand
        {
            public const string CommandID = "{0477FACC-94D2-49ad-812D-6ECF2C0522CC}";
            public SayMessage()
                : base(CommandID, Resources.SayMessageCommandName, Resources.SayMessageCommandDescription, Resources.MainGroupName, Resources.SubConversation)
            {
                // Assigns a new list holding only the ReceivedMessages button type ID to
                // ConnectedButtonTypeIDs, and then sets ButtonOnlyCommand.
                this.ConnectedButtonTypeIDs = new List<string>();
                this.ConnectedButtonTypeIDs.Add(ReceivedMessages.ButtonTypeID);
                this.ButtonOnlyCommand = true;
            }
        }
        internal class ScrollNewestChatHistory : DeprecatedChatCommand
        {
            public const string CommandID = "{FF843FE6-58F1-43D0-9FD9-D68EC656F7D0}";
            public ScrollNewestChatHistory()
                : base(CommandID, Resources.ScrollNewestMessagesCommandName, Resources.ScrollNewestMessagesCommandDescription, Resources.MainGroupName, Resources.SubSystem)
            {
            }
        }
        public class SetStatus : DeprecatedChatCommand
        {
            public const string CommandID = "{BB697848-C931-41dd-AE44-4042A45BF1A2}";
            public const string StatusPropertyName = "Status";
            /// <summary>
            /// The five base arguments are all strings, so their order (id, name, description,
            /// group, subGroup) must match the base constructor exactly; a swap would still
            /// compile.
            /// </summary>
            public SetStatus()
                : base(
                CommandID,
                Resources.SetStatusCommandName,
                Resources.SetStatusCommandDesription,
                Resources.MainGroupName,
                Resources.SubLogging
                )
            {
            }
        }
        public class ChooseContact : DeprecatedChatCommand
        {
            public ChooseContact()
                : base(CommandID, Resources.ChooseContactCommandName, Resources.ChooseContactCommandDescription, Resources.MainGroupName, Resources.SubContacts)
            {
                // The constants are compile-time strings, so each entry equals the matching type's
                // ButtonTypeID exactly; the three types are also registered in ChatPlugin under
                // those same IDs.
                this.ConnectedButtonTypeIDs = new List<string>();
                this.ConnectedButtonTypeIDs.Add(ContactName.ButtonTypeID);
                this.ConnectedButtonTypeIDs.Add(ContactBackground.ButtonTypeID);
                this.ConnectedButtonTypeIDs.Add(ContactStatus.ButtonTypeID);
                this.ButtonOnlyCommand = true;
            }
            public const string CommandID = "{B7536A82-BE51-4ce7-9010-E2451A42EA08}";
        }
        public class ClearCurrentMessageHistory : DeprecatedChatCommand
        {
            public const string CommandID = "{C8A28635-038C-4c54-B271-F04F9FF68779}";
            public ClearCurrentMessageHistory()
                : base(CommandID, Resources.ClearCurrentMessageHistoryCommandName, Resources.ClearCurrentMessageHistoryCommandDescription, Resources.MainGroupName, Resources.SubConversation)
            {
            }
        }
    }

    /// <summary>
    /// Plugin entry type. Its constructor does all the registration, and it overrides Notify and
    /// IsDeprecated.
    /// </summary>
    public class ChatPlugin : PluginClass
    {
        #region Public Methods
        public const string SettingsFolder = "Chat";
        /// <summary>
        /// Set once in the constructor and handed to each command, button type and property, and to
        /// both variables, so they all share one document object.
        /// </summary>
        IChatDocument _document;
        /// <summary>
        /// Compared with the open display's file name in Notify to decide whether to re-arm the
        /// deprecation message.
        /// </summary>
        private string _lastOpenDocument = "";
        public static bool WaitingForPopup = false;
        public ChatPlugin()
        {
            // The plugin's own ID and its resource-based name and description are set before any
            // registration happens.
            ID = "{78CF8D75-F879-4cda-9043-591540E121D1}";
            Name = Properties.Resources.ChatPluginName;
            Description = Properties.Resources.PluginDescription;

            // Must be created before the lists are filled, otherwise each button type and variable
            // constructor and every Document assignment in the loops below would receive null.
            _document = new Engine.DummyChatDocument();

            // Commands are only constructed here; Plugin and Document are attached by the loop
            // that follows.
            Commands.Add(new SendTextMessage());
            Commands.Add(new ChooseContact());
            Commands.Add(new LoggIn());
            Commands.Add(new LoggInAs());
            Commands.Add(new ScrollContacts());
            Commands.Add(new ScrollChatHistory());
            Commands.Add(new LoggOut());
            Commands.Add(new ClearCurrentMessageHistory());
            Commands.Add(new SetNetworkForLoggIn());
            Commands.Add(new ScrollNetwork());
            Commands.Add(new ToggleCheckBox());
            Commands.Add(new RemoveContact());
            Commands.Add(new AddContact());
            Commands.Add(new SetStatus());
            Commands.Add(new PendingMessagePopupOK());
            Commands.Add(new SayMessage());
            Commands.Add(new ShowSettings());
            Commands.Add(new ScrollNewestChatHistory());

            // The foreach casts each entry to PluginCommandClass<IChatDocument>, so an entry of
            // any other type would throw InvalidCastException when the constructor reaches it.
            foreach (PluginCommandClass<IChatDocument> command in Commands)
            {
                command.Plugin = this;
                command.Document = _document;
            }

            // The button types, properties and variables stay registered so that buttons and
            // settings saved with their IDs still load.
            ButtonTypes.Add(new AutomaticLoginCheckBox(_document));
            ButtonTypes.Add(new ContactBackground(_document));
            ButtonTypes.Add(new ContactName(_document));
            ButtonTypes.Add(new ContactStatus(_document));
            ButtonTypes.Add(new CurrentContact(_document));
            ButtonTypes.Add(new LastPendingMessage(_document));
            ButtonTypes.Add(new LoginNameBT(_document));
            ButtonTypes.Add(new LoginNameDefaultBT(_document));
            ButtonTypes.Add(new LoginPasswordBT(_document));
            ButtonTypes.Add(new LoginPasswordDefaultBT(_document));
            ButtonTypes.Add(new MessageHistoryScrollInfo(_document));
            ButtonTypes.Add(new MyStatus(_document));
            ButtonTypes.Add(new NetworkUsedForLogin(_document));
            ButtonTypes.Add(new NetworkUsedForLoginDefault(_document));
            ButtonTypes.Add(new NewestChatMessageHistoryButtonType(_document));
            ButtonTypes.Add(new NewestChatMessageSenderButtonType(_document));
            ButtonTypes.Add(new PendingMessage(_document));
            ButtonTypes.Add(new PendingMessagePopupCheckBox(_document));
            ButtonTypes.Add(new PlayOtherSoundsCheckBox(_document));
            ButtonTypes.Add(new ReadAllIncommingCheckBox(_document));
            ButtonTypes.Add(new ReceivedMessages(_document));
            ButtonTypes.Add(new ContactsScrollInfo(_document));
            ButtonTypes.Add(new SaveLoginInfoCheckbox(_document));
            ButtonTypes.Add(new SoundOnPendingMessageCheckBox(_document));
            ButtonTypes.Add(new SupportedNetwork(_document));
            ButtonTypes.Add(new UnreadMessage(_document));
            // Assigns Plugin and Document to each button type once the list is complete; the same
            // cast rule as in the command loop applies.
            foreach (PluginButtonTypeClass<IChatDocument> buttonType in ButtonTypes)
            {
                buttonType.Plugin = this;
                buttonType.Document = _document;
            }

            // Eight plugin properties are registered and then wired to the plugin and the shared
            // document by the loop below.
            PluginProperties.Add(new HeaderBackgroundColor());
            PluginProperties.Add(new HeaderFont());
            PluginProperties.Add(new HeaderForegroundColor());
            PluginProperties.Add(new HeaderIsBold());
            PluginProperties.Add(new HeaderIsItalic());
            PluginProperties.Add(new SelectedContactColor());
            PluginProperties.Add(new UseDate());
            PluginProperties.Add(new UseHeader());
            foreach (PluginPropertyClass<IChatDocument> property in PluginProperties)
            {
                property.Plugin = this;
                property.Document = _document;
            }

            // Variables take the document through their constructors; unlike the three lists
            // above, no loop assigns Plugin or Document to them.
            Variables.Add(new LoggInName(_document));
            Variables.Add(new LoggInPassword(_document));
        }

        #endregion

        /// <summary>
        /// Casts the raw ID to NotifyConstants. Two notifications can set the shared ShowMessage
        /// flag back to true. Every other value, including one with no matching member, falls to
        /// default and changes nothing, and extraInformation is not read.
        /// </summary>
        public override void Notify(int notifyID, string extraInformation)
        {
            switch ((NotifyConstants)notifyID)
            {
                case NotifyConstants.DisplayOpen:
                    // Re-arms only when the opened display's FileName differs from
                    // _lastOpenDocument. Example: with _lastOpenDocument "A", opening "B" sets the
                    // flag, while reopening "A" leaves a cleared flag cleared, so the message is
                    // not shown again.
                    if (_lastOpenDocument != DisplayDocument.FileName)
                    {
                        DeprecatedChatCommand.ShowMessage = true;
                    }
                    break;
                case NotifyConstants.LicenseChanged:
                    // After a license change, the message is re-armed only when
                    // DisplayDocument.RunView is true; otherwise the flag keeps its current value.
                    if (DisplayDocument.RunView)
                    {
                        DeprecatedChatCommand.ShowMessage = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A constant true, with no state involved, reported to the host through the PluginClass
        /// override.
        /// </summary>
        public override bool IsDeprecated
        {
            get
            {
                return true;
            }
        }

    }
}
