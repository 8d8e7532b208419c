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
    /// The picture of the sender of the last received message, for the incoming message popup.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class LastPendingSkypeMessageSenderPictureButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{0C2E4A79-B1D3-4E03-A7F9-8C0E2B4D6F91}";

        public LastPendingSkypeMessageSenderPictureButtonType() : base(ButtonTypeID,
            Properties.Resources.SenderPicture,
            Properties.Resources.LastPendingSkypeMessageSenderPictureButtonTypeDescription,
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
                    button.PictureFileName = Document.PendingSkypeMessage.Sender.Picture;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.SenderPicture);
        }
    }
}
