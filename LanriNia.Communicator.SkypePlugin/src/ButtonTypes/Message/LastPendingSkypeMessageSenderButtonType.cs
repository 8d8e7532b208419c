using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Commands;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Message
{
    /// <summary>
    /// The sender of the last received message, for the incoming message popup.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class LastPendingSkypeMessageSenderButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{8A0C2E57-9B1D-4FC1-85E7-6A8C0E2B4D79}";

        public LastPendingSkypeMessageSenderButtonType() : base(ButtonTypeID,
            Properties.Resources.SenderName,
            Properties.Resources.LastPendingSkypeMessageSenderButtonTypeDescription,
            Properties.Resources.MainGroupName,
            Properties.Resources.IncomingMessagePopup)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                if (Document.PendingSkypeMessage != null && Document.PendingSkypeMessage.Sender != null)
                {
                    button.TextObject.Text = Document.PendingSkypeMessage.Sender.FullName;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.SenderName);
        }
    }
}
