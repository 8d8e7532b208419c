/*
 * Writes each visible contact's name into the name-list slots, mapping each slot to a contact
 * through the contact list scroll. A shared helper fills the text using Document.GetContactName as
 * the lookup. Pressing a slot defaults to the select-contact command.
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
    public class ContactNameListButtonType : MultiStateButtonType<SkypeDocument> 
    {
        public static string ButtonId { get {return "{951D7CD1-779E-4EE5-B0B3-398C3F1106F7}";}}

        public ContactNameListButtonType() : base(ButtonId, Properties.Resources.NameItem, 
            Properties.Resources.ButtonTypeContactDescription, Properties.Resources.MainGroupName, 
            Properties.Resources.ContactListSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string> {SelectContactAction.CommandID};
        }

        protected override void UpdateButtonAfterSelection(int buttonID, System.Collections.Generic.List<IProperty> properties)
        {
            // The helper takes the scroll state and a lookup delegate; the status-message list
            // calls it the same way with a different lookup.
            ButtonTypeExtensions.UpdateListButtonTextAfterSelection(Plugin, buttonID, ID, Document.ContactListScroll, Document.GetContactName );
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            // Default attributes, with no per-slot visibility or highlight, unlike the background
            // and online-status lists.
            return new ButtonAttributes();
        }

        public override void UpdateButtonSetupView(int buttonID, System.Collections.Generic.List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Properties.Resources.NameListItem);
        }
    }
}
