using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Commands;
using LanriNia.Communicator.Utilities;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact
{
    /// <summary>
    /// One row of the contact list: visible only while the contact has unread messages.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class UnreadMessageButtonType : MultiStateButtonType<SkypeDocument>
    {
        public const string ButtonId = "{F1A3C5E7-2D4B-4F6A-8C0E-9B1D3F5A7C92}";

        public UnreadMessageButtonType() : base(ButtonId, Properties.Resources.UnreadMessageItem,
            Properties.Resources.UnreadMessageButtonTypeDescription, Properties.Resources.MainGroupName,
            Properties.Resources.ContactListSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string> { SelectContactAction.CommandID };
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                var contactIndex = Document.ContactListScroll.CurrentScrollIndex + button.ButtonType.ListIndex;
                new ButtonAttributes(button)
                    {
                        Visible = new Tristate(Document.UnreadMessageCount(contactIndex) > 0)
                    }.ApplyButtonAttributes(button);
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            return new ButtonAttributes();
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Properties.Resources.UnreadMessageItem);
        }
    }
}
