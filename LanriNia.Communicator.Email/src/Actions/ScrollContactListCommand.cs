/*
 * Scrolls the contact list up or down by the number of contact slots on the active display page.
 * Execute stops early when the display document, display or active page is missing. It counts the
 * slots for one list button type and passes that count to the contacts document. ShowDialog and
 * GetDetails edit and describe the ScrollDirection property.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.Actions
{
    class ScrollContactListCommand : PluginCommandClass<EmailDocument>
    {
        public new const string CommandID = "{0070A29C-75A4-4773-9045-BC98ED3EADB8}";
        public const string ScrollDirectionPropertyName = "ScrollDirection";
        public ScrollContactListCommand()
            : base(CommandID, Resources.ScrollContactListCommandName, Resources.ScrollContactListCommandDescription, Resources.CommandGroupName, Resources.ContactCommandsSubGroupName)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // If any link in the chain is missing, the command ends without scrolling.
            if (Plugin.DisplayDocument == null || Plugin.DisplayDocument.Display == null || Plugin.DisplayDocument.Display.ActivePage == null)
            {
                return;
            }

            // The highest list index plus one gives the number of visible contact slots. For
            // example, indices 0–7 give 8, so one scroll moves eight contacts.
            int numItems = Plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType("{E6A658DB-6DE9-4e29-B14A-94FC5EC0C162}") + 1;
            
            // Down is the default when the property is absent. Any stored value other than Down
            // scrolls up.
            int scrollDirection = GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            if (scrollDirection == (int)ScrollDirection.Down)
            {
                Document.ContactsDocument.ScrollContactsDown(numItems);
            }
            else
            {
                Document.ContactsDocument.ScrollContactsUp(numItems);
            }
        }
        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dlg = new VerticalScrollDirectionDialog(Name);

            // The dialog opens on the stored direction, or on Down when none is stored.
            dlg.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the list is reduced to the single ScrollDirection entry. On cancel it is
                // left as it was.
                properties.Clear();
                properties.Add(new PropertyClass(ScrollDirectionPropertyName, ((int)dlg.ScrollDirection).ToString()));
                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // Values other than Down and Up describe as empty, although Execute scrolls up for
            // them.
            switch (GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down))
            {
                case (int)ScrollDirection.Down:
                    return Resources.ScrollDirectionDown;
                case (int)ScrollDirection.Up:
                    return Resources.ScrollDirectionUp;
                default:
                    return String.Empty;
            }
        }
    }
}
