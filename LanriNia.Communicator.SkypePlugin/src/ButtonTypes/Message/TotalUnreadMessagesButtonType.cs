using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Message
{
    /// <summary>
    /// Visible only while any conversation has unread messages.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class TotalUnreadMessagesButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{2B4D6F81-3E5A-4C7B-9D1F-0A2C4E6B8D13}";

        public TotalUnreadMessagesButtonType() : base(
            ButtonTypeID,
            Properties.Resources.TotalUnreadMessagesName,
            Properties.Resources.TotalUnreadMessagesDescription,
            Properties.Resources.MainGroupName,
            Properties.Resources.GeneralCategory)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            IDisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                new ButtonAttributes(button)
                    {
                        Visible = new Tristate(Document.TotalUnreadMessagesCount() > 0)
                    }.ApplyButtonAttributes(button);
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.TotalUnreadMessagesName);
        }
    }
}
