using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Commands;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact
{
    /// <summary>
    /// Shows the status message of the selected contact.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class SelectedContactStatusMessageButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{5D2E8A13-6B7C-4F90-8E1D-2C4B6A8F0D73}";

        public SelectedContactStatusMessageButtonType() : base(ButtonTypeID,
            Properties.Resources.StatusMessageItem,
            Properties.Resources.SelectedContactStatusMsgButtonTypeDescription,
            Properties.Resources.MainGroupName,
            Properties.Resources.SelectedContactCategory)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.TextObject.Text = Document.GetSelectedContactStatusMessage();
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.StatusMessageItem);
        }
    }
}
