/*
 * Selects a contact when a contact-list row is pressed. Execute reads the display document's
 * pressed button and, for the two row button types, passes that button's list index to the shared
 * document.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.ContactsPlugin.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.ContactsPlugin
{
    class ContactSelectedCommand : PluginCommandClass<ContactsDocument>
    {
        internal const string CommandId = "{23B10056-BB38-4D66-88DF-616C7098AC56}";
        internal ContactSelectedCommand() 
            : base(CommandId, Resources.ContactSelectedCommandName, Resources.ContactSelectedCommandDescription, Resources.GroupName, Resources.ContactButtonsSubGroup)
        {
            this.ButtonOnlyCommand = true;
        }
        public override void Execute(List<IProperty> properties)
        {
            IDisplayDocument displayDoc = Plugin.DisplayDocument;
            DisplayButton pressedButton = displayDoc.PressedButton;

            // With no pressed button there is nothing to select, so the command does nothing.
            if (pressedButton != null)
            {
                // Only the whole-item and background row types count; a press on any other button
                // type, such as a scroll button, is ignored.
                if (pressedButton.ButtonType.ButtonTypeID == ContactListItemButtonType.ButtonTypeID ||
                    pressedButton.ButtonType.ButtonTypeID == ContactListItemBackgroundButtonType.ButtonTypeID)
                {
                    // Convert the slot of the pressed button to a contact-list index
                    int index = pressedButton.ButtonType.ListIndex;
                    // A negative list index, for example -1, is skipped, so SelectContact only
                    // ever receives zero or above.
                    if (index >= 0)
                        Document.SelectContact(index);
                }
            }
        }
    }
}
