/*
 * Sends an authorization request, using the text of the active message window as the request
 * message. The command has no setup dialog and ignores its properties.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.ButtonProperties;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.Forms;
using LanriNia.Communicator.SkypePlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.Commands {
    internal class SendAuthRequestAction : PluginCommandClass<SkypeDocument> {
        public const string CommandID = "{FF1FF0BD-AF3A-485E-BEC6-8C9474E701CE}";

        public SendAuthRequestAction()
            : base(CommandID,
                    Resources.SendAuthRequestActionName,
                    Resources.SendAuthRequestActionDesription,
                    Resources.MainGroupName,
                    Resources.SearchSubGroup) {
            HasDialog = false;
        }

        public override void Execute(List<IProperty> properties) {
            MessageWindow messageWindow = Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;

            // With no active message window, the request is still sent with an empty string as its
            // text.
            string authText = string.Empty;

            if (messageWindow != null) authText = messageWindow.Text;

            Document.SendAuthRequest(authText);
        }
    }
}
