/*
 * Defines list buttons that mark which contacts in the contact list have missed calls. Each button
 * maps to the contact at the shared ContactListScroll offset plus its list index. Each button is
 * shown only when that contact's missed-call count is above zero. Visibility is set directly on
 * the button after selection, not through GetAttributes.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.SkypePlugin.Utilities;
using LanriNia.Communicator.SkypePlugin.Commands;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Calls
{
    public class ContactMissedCallsListButtonType : MultiStateButtonType<SkypeDocument>
    {
        public static string ButtonId
        {
            get
            {
                return "{613C7A61-C2FD-4C28-B25F-657ADD3C07B2}";
            }
        }


        /// <summary>
        /// constructor.
        /// </summary>
        public ContactMissedCallsListButtonType()
            : base(ButtonId, Resources.ContactMissedCallButtonTypeName, Resources.ContactMissedCallButtonTypeDescription, Resources.MainGroupName, Resources.ContactListSubGroup)
        {
            IsList = true;
        }


        /// <summary>
        /// on list view selection.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton currentButton = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (currentButton != null)
            {
                // This resizes the contact list's shared scroll from this type's layout, so
                // ItemsPerPage follows whichever list type updated last.
                Document.ContactListScroll.ItemsPerPage = Plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ButtonId) + 1;
                int currentIndex = Document.ContactListScroll.CurrentScrollIndex + currentButton.ButtonType.ListIndex;
                // Visible is forced to true or false from the missed-call test and then applied to
                // the button; with offset 4 and list index 1, contact 5 decides.
                var attributes = new ButtonAttributes(currentButton)
                {
                    Visible = new Tristate(ContactHasMissedCall(currentIndex))
                };
                attributes.ApplyButtonAttributes(currentButton);
            }
        }

        private bool ContactHasMissedCall(int contactIndex)
        {
            // Any count above zero counts as a missed call.
            return Document.ContactMissedCallsCount(contactIndex) > 0;
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            // Default attributes; visibility is handled in UpdateButtonAfterSelection instead.
            return new ButtonAttributes();
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton currentButton = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (currentButton != null)
            {
                var listIndex = currentButton.ButtonType.ListIndex + 1;
                // The setup view shows only the 1-based list position, with no label.
                currentButton.FixedSetupViewText = listIndex.ToString();
                currentButton.LockNormalText = true;
            }
        }
    }
}
