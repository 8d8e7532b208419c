/*
 * Command that blocks one contact, either the one already selected in the document or the one
 * behind the pressed contact-list button. The choice is held in a single boolean property,
 * ByButton, which ShowDialog writes from the form and Execute reads back, passing false as the
 * fallback value, so the selected-contact path is the default.
 */
namespace LanriNia.Communicator.SkypePlugin.Commands
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using LanriNia.Communicator.SkypePlugin;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.Commands;
    using Forms;
    using Properties;
    using LanriNia.Communicator.SkypePlugin.ButtonTypes;

    internal class BlockContactAction : PluginCommandClass<SkypeDocument>
    {
        public const string CommandID = "{B737481B-FC1B-43FA-96DF-39B675AD2C69}";

        /// <summary>
        /// Key of the only property this command saves; both ShowDialog and Execute use it.
        /// </summary>
        public const string ByButtonPropertyName = "ByButton";

        public BlockContactAction()
            : base(CommandID,
                   Resources.BlockContactsActionName,
                   Resources.BlockContactsActionDescription,
                   Resources.MainGroupName,
                   Resources.ContactListSubGroup)
        {
            // A dialog is offered so the user can choose between the two modes.
            this.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            var blockByButton = this.GetPropertyValue(properties,
                                                 ByButtonPropertyName,
                                                 false);
           
            if (!blockByButton)
            {
                this.Document.BlockSelectedContact();
            }
            else
            {
                var pressedButton = this.Plugin.DisplayDocument.PressedButton;
                // Acts only when some button is pressed and its type ID is one of the contact-list
                // button types; any other button, or none, blocks nothing.
                if (pressedButton != null &&
                    ButtonTypeExtensions.ContactListButtons.Contains(pressedButton.ButtonType.ButtonTypeID))
                {
                    // The button's list slot is offset by the scroll position: with ListIndex 2
                    // and CurrentScrollIndex 10 the contact index is 12.
                    var contactIndex = pressedButton.ButtonType.ListIndex +
                                        this.Document.ContactListScroll.CurrentScrollIndex;
                
                    // Skips slots past the end of the list: with 11 contacts, index 12 is out of
                    // range and nothing is blocked.
                    if (contactIndex < this.Document.ContactListScroll.TotalItemsCount)
                    {
                        // The computed index becomes the selection, which is then blocked through
                        // the same call used by the non-button path.
                        Document.SelectedContactIndex = contactIndex;
                        Document.BlockSelectedContact();
                    }
                }
            }
        }

        public override bool ShowDialog(List<PluginBase.IProperty> properties)
        {
            // The current setting seeds the form, so reopening the dialog shows the last choice.
            var blockByButton = GetPropertyValue(properties,
                                                ByButtonPropertyName,
                                                false);

            var dialog = new RemoveBlockUnblockByButtonForm(blockByButton);
            dialog.DialogText = this.Name;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Cleared first so ByButton ends up as the only property kept.
                properties.Clear();
                properties.Add(new PropertyClass(ByButtonPropertyName,
                                              dialog.ChoosedByButton));
                return true;
            }

            // On cancel the properties list is left untouched.
            return false;
        }
    }
}
