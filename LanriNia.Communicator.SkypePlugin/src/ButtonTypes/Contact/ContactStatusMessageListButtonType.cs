/*
 * Shows each visible contact's status message in the list slots. It uses the same scroll-based
 * text helper as the name list, with Document.GetContactStatusMessage as the lookup. Pressing a
 * slot defaults to the select-contact command, and the setup view shows a fixed list-item label.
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
    public class ContactStatusMessageListButtonType : MultiStateButtonType<SkypeDocument> 
    {
        public const string ButtonId = "{270A7198-C8A7-4237-86CC-A68862D581B6}";

        public ContactStatusMessageListButtonType() : base(ButtonId, 
            Properties.Resources.StatusMessageItem, 
            Properties.Resources.ButtonTypeContactStatusMessageDescription,
            Properties.Resources.MainGroupName, 
            Properties.Resources.ContactListSubGroup)
        {
            IsList = true;
            DefaultCommands = new List<string> {SelectContactAction.CommandID};
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            // The slot-to-contact mapping comes from ContactListScroll, so names and messages in
            // the same row stay in step.
            ButtonTypeExtensions.UpdateListButtonTextAfterSelection(Plugin, buttonID, ID, Document.ContactListScroll, Document.GetContactStatusMessage );
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            // Default attributes, with no visibility set per slot here.
            return new ButtonAttributes();
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Properties.Resources.ContactStatusMessageListItem);
        }
    }
}
