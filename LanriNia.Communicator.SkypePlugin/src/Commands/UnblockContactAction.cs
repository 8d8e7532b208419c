/*
 * Unblocks a contact, either the one already selected in the document or the one under the pressed
 * contact-list button. Which of the two is read from a single by-button flag that ShowDialog
 * edits; a missing flag means the selected contact.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.Forms;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands {
    internal class UnblockContactAction : PluginCommandClass<SkypeDocument> {
        public const string CommandID = "{CABC5DFD-B05A-434A-82C1-B997BA3C3924}";

        public const string ByButtonPropertyName = "ByButton";

        public UnblockContactAction()
            : base(CommandID,
                    Resources.UnBlockContactsActionName,
                    Resources.UnBlockContactsActionDescription,
                    Resources.MainGroupName,
                    Resources.ContactListSubGroup) {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties) {
            // Defaults to false, so a command without saved properties unblocks the current
            // selection.
            bool isByButton = GetPropertyValue(properties, ByButtonPropertyName, false);
            if (!isByButton) {
                Document.UnblockSelectedContact();
            } else {
                var pressedButton = Plugin.DisplayDocument.PressedButton;
                // In by-button mode, only buttons whose type is one of the contact-list types act;
                // any other press does nothing.
                bool isContaktListButton = pressedButton != null && pressedButton.ButtonType.ButtonTypeID.IsOneOf(ButtonTypeExtensions.ContactListButtons);

                if (isContaktListButton) {
                    // The slot is relative to the visible part of the list, so slot 1 with scroll
                    // index 10 refers to contact 11.
                    int selectedIndex = pressedButton.ButtonType.ListIndex + Document.ContactListScroll.CurrentScrollIndex;
                    // Slots beyond the last contact are ignored. The selection is changed before
                    // unblocking because the unblock acts on SelectedContactIndex.
                    if (selectedIndex < Document.ContactListScroll.TotalItemsCount) {
                        Document.SelectedContactIndex = selectedIndex;
                        Document.UnblockSelectedContact();
                    }
                }
            }
        }

        /// <summary>
        /// The form starts from the stored flag. On OK the list is replaced by the single by-button
        /// property; Cancel leaves it unchanged.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties) {
            var isByButton = GetPropertyValue(properties, ByButtonPropertyName, false);
            var form = new RemoveBlockUnblockByButtonForm(isByButton);
            form.DialogText = Name;

            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                properties.Clear();
                properties.Add(new PropertyClass(ByButtonPropertyName, form.ChoosedByButton));
                return true;
            }
            return false;
        }
    }
}
