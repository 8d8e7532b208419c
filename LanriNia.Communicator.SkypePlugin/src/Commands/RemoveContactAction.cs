/*
 * Removes a contact, either the one already selected or the one shown on the contact list button
 * just pressed, depending on the ByButton property. ShowDialog lets the user choose the mode and
 * stores it, and Execute reads it back with false as the default. In button mode the pressed
 * button's slot is mapped to a list index through the contact list scroll, and that contact is
 * selected and then removed.
 */
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Forms;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    internal class RemoveContactAction : PluginCommandClass<SkypeDocument>
    {
        public const string CommandID = "{38273177-E87F-4F4C-9E69-A37B9BC914C0}";
        public const string ByButtonPropertyName = "ByButton";

        public RemoveContactAction()
            : base(CommandID,
                   Resources.RemoveContactsActionName,
                   Resources.RemoveContactsActionDescription,
                   Resources.MainGroupName,
                   Resources.ContactListSubGroup)
        {
            HasDialog = true;
        }

        public override void Execute(System.Collections.Generic.List<PluginBase.IProperty> properties)
        {
            var byButton = GetPropertyValue<bool>(properties, ByButtonPropertyName, false);

            if (!byButton)
            {
                // Default mode: acts on whatever contact is already selected, regardless of which
                // button triggered the command.
                Document.RemoveSelectedContact();

                return;
            }

            var pressedButton = Plugin.DisplayDocument.PressedButton;

            if (pressedButton != null
                && ButtonTypes.ButtonTypeExtensions.ContactListButtons.Contains(pressedButton.ButtonType.ButtonTypeID))
            {
                // ListIndex is the button's slot on screen, so adding the scroll offset gives the
                // list position. Slot 2 with the list scrolled by 10 addresses item 12, which is
                // selected and removed only if 12 is below TotalItemsCount.
                int foundIndex = pressedButton.ButtonType.ListIndex + Document.ContactListScroll.CurrentScrollIndex;

                if (foundIndex < Document.ContactListScroll.TotalItemsCount)
                {
                    Document.SelectedContactIndex = foundIndex;
                    Document.RemoveSelectedContact();
                }
            }
        }

        public override bool ShowDialog(System.Collections.Generic.List<PluginBase.IProperty> properties)
        {
            var byButton = GetPropertyValue<bool>(properties, ByButtonPropertyName, false);
            var dlg = new RemoveBlockUnblockByButtonForm(byButton);
            dlg.DialogText = Name;
            var result = dlg.ShowDialog() == DialogResult.OK;

            if (result)
            {
                properties.Clear();
                properties.Add(new PropertyClass(ByButtonPropertyName, dlg.ChoosedByButton));
            }

            return result;
        }
    }
}
