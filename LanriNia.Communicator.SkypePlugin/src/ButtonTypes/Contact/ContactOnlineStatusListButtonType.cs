/*
 * Fills the online-status slots of the contact list by supplying, for each slot, the status of the
 * contact it shows. The base class turns that status into text and an icon. Slot visibility
 * follows the default rule against the total contact count.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.SkypePlugin.Commands;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact
{
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    internal class ContactOnlineStatusListButtonType : OnlineStatusListButtonTypeBase
    {
        public const string ButtonId = "{4BCF63C3-01C7-4C64-A04B-1B36762F696E}";

        public ContactOnlineStatusListButtonType() : base(ButtonId, Properties.Resources.OnlineStatusItem, 
            Properties.Resources.ButtonTypeContactStatusDescription,
            Properties.Resources.MainGroupName, Properties.Resources.ContactListSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string> { SelectContactAction.CommandID };
        }

        public override string GetOnlineStatus(int buttonIndex)
        {
            // Slot index plus scroll offset: scroll 5 with slot 0 reads contact 5.
            int contactIndex = Document.ContactListScroll.CurrentScrollIndex + buttonIndex;
            return Document.GetContactStatus(contactIndex);
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            int contactIndex = Document.ContactListScroll.CurrentScrollIndex + index;
            // Visibility compares the contact index with the total count, so it depends on whether
            // a contact exists for this slot.
            ButtonTypeExtensions.SetDefaultVisibility(attributes, contactIndex, Document.ContactListScroll.TotalItemsCount);
            return attributes;
        }
    }
}
