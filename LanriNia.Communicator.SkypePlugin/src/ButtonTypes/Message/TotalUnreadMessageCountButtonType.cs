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
    /// Shows how many conversations have unread messages.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class TotalUnreadMessageCountButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{4D6F8A13-5C7E-4B9D-A1F3-2C4E6A8C0F35}";

        public TotalUnreadMessageCountButtonType() : base(ButtonTypeID,
            Properties.Resources.TotalUnreadMessagesCountName,
            Properties.Resources.TotalUnreadMessagesCountDescription,
            Properties.Resources.MainGroupName,
            Properties.Resources.GeneralCategory)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.TextObject.Text = Document.TotalUnreadMessagesCount().ToString();
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.TotalUnreadMessagesCountName);
        }
    }
}
