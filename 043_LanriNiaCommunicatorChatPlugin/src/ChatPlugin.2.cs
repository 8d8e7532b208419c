using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.ChatPlugin.Commands;

namespace LanriNia.Communicator.ChatPlugin
{
    public class ChatPlugin : PluginClass
    {
        #region Public Methods
        public const string SettingsFolder = "Chat";
        /// <summary>
        /// One shared document that every command receives in the loop below.
        /// </summary>
        IChatDocument _document;
        private string _lastOpenDocument = "";
        public static bool WaitingForPopup = false;
        public ChatPlugin()
        {
            ID = "{78CF8D75-F879-4cda-9043-591540E121D1}";
            Name = Properties.Resources.ChatPluginName;
            Description = Properties.Resources.PluginDescription;

            // The dummy document is used because all chat operations are retired.
            _document = new Engine.DummyChatDocument();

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

            // Assumes every registered command derives from PluginCommandClass<IChatDocument>; any
            // other command would make the cast in this loop throw.
            foreach (PluginCommandClass<IChatDocument> command in Commands)
            {
                command.Plugin = this;
                command.Document = _document;
            }
        }

        #endregion

        public override void Notify(int notifyID, string extraInformation)
        {
            switch ((NotifyConstants)notifyID)
            {
                case NotifyConstants.DOCUMENT_OPENED:
                    // _lastOpenDocument is never assigned here, so this is true for any file name
                    // that is not empty.
                    if (_lastOpenDocument != DisplayDocument.FileName)
                    {
                        // Sets a static flag on the base class, so the effect applies to every
                        // deprecated command at once.
                        DeprecatedChatCommand.ShowMessage = true;
                    }
                    break;
                case NotifyConstants.LICENSE_CHANGED:
                    // The notice is re-enabled only while the display is in run view.
                    if (DisplayDocument.RunView)
                    {
                        DeprecatedChatCommand.ShowMessage = true;
                    }
                    break;
                default:
                    break;
            }
        }

        public override bool IsDeprecated
        {
            get
            {
                // Tells the host that the whole plugin is retired.
                return true;
            }
        }

    }
}
