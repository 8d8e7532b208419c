/*
 * Sets the user's status message to the text of the active message window. The command has no
 * setup dialog and ignores its properties.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.Commands {
    internal class SetStatusMessageAction : PluginCommandClass<SkypeDocument> {
        public const string CommandID = "{DC89D9C3-6D5E-4141-9C2E-B1D5680F35D6}";

        public SetStatusMessageAction()
            : base(CommandID,
                   Resources.SetStatusMessageActionName,
                   Resources.SetStatusMessageActionDescription,
                   Resources.MainGroupName,
                   Properties.Resources.SubUser) {
            HasDialog = false;
        }

        public override void Execute(List<IProperty> properties) {
            MessageWindow messageWindow = Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
            // Nothing happens without an active message window.
            if (messageWindow != null) {
                // Text is passed on without an emptiness check, so an empty or whitespace window
                // text is sent as it is.
                Document.SetCurrentUserStatusMessage(messageWindow.Text);
            }
        }
    }
}
