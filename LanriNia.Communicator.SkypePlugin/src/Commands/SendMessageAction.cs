/*
 * Sends the text of the active message window as a message through the document. The command has
 * no setup dialog and ignores its properties.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.ButtonProperties;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.Forms;
using LanriNia.Communicator.SkypePlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.Commands {
    internal class SendMessageAction : PluginCommandClass<SkypeDocument> {
        public const string CommandID = "{EE62BD85-6501-4D64-87E6-74D11F04BC2A}";

        public SendMessageAction()
            : base(CommandID,
                    Resources.SendMessageActionName,
                    Resources.SendMessageActionDesription,
                    Resources.MainGroupName,
                    Resources.SelectedContactCategory) {
            HasDialog = false;
        }

        public override void Execute(List<IProperty> properties) {
            MessageWindow messageWindow = Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
            // With no active message window, nothing is sent.
            if (messageWindow != null) {
                // Empty or whitespace-only text is not sent, so an accidental press with an empty
                // window sends nothing.
                if (!string.IsNullOrWhiteSpace(messageWindow.Text)) {
                    Document.SendMessage(messageWindow.Text);
                }
            }
        }
    }
}
