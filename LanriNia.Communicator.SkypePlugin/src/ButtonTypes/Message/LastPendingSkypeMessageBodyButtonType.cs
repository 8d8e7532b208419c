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
    /// The text of the last received message, for the incoming message popup.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class LastPendingSkypeMessageBodyButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{6F8A0C35-7E9B-4DAF-B3C5-4E6A8C0E2B57}";

        public LastPendingSkypeMessageBodyButtonType() : base(ButtonTypeID,
            Properties.Resources.MessageText,
            Properties.Resources.LastPendingSkypeMessageBodyButtonTypeDescription,
            Properties.Resources.MainGroupName,
            Properties.Resources.IncomingMessagePopup)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                if (Document.PendingSkypeMessage != null)
                {
                    button.TextObject.Text = Document.PendingSkypeMessage.Body;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.MessageText);
        }
    }
}
