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
    /// Shows the online status of the selected contact.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class SelectedContactOnlineStatusButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{0E7B2C55-8F3A-4D61-B2C4-7A9D1E3F5B62}";

        public SelectedContactOnlineStatusButtonType() : base(ButtonTypeID,
            Properties.Resources.OnlineStatusItem,
            Properties.Resources.SelectedContactOnlineStatusButtonTypeDescription,
            Properties.Resources.MainGroupName,
            Properties.Resources.SelectedContactCategory)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.TextObject.Text = Document.GetSelectedContactOnlineStatus();
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.OnlineStatusItem);
        }
    }
}
