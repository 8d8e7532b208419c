/*
 * Backs a list of buttons that show the user's selected partner applications one page at a time.
 * Each button's list index plus the scroll handler's page offset picks which application it shows,
 * and it takes that application's title and icon. Before a button is refreshed, the scroll level
 * is clamped so the page still fits the current list. Buttons whose slot has no application are
 * hidden and made unselectable. In setup view each button gets a fixed label with its one-based
 * position.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.PartnerApplications.MPARegistry;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.HomePage.PartnerApplications
{
    public class SelectedApplicationsButtonType : MultiStateButtonType<HomePageDocument>
    {
        /// <summary>
        /// Also used by the scroll handler to count this type's buttons and to refresh them after a
        /// page change.
        /// </summary>
        public static string ButtonTypeID { get { return "{BA59C938-A4B1-461a-8965-F875AA477058}"; } }

        public SelectedApplicationsButtonType()
            : base(ButtonTypeID, HomePageResources.SelectedApplicationButtonTypeName, HomePageResources.SelectedApplicationButtonTypeDetails, HomePageResources.HomePageGroupName, HomePageResources.ApplicationMainGroupName)
        {
            // Marks the type as a list type, so each placed button has its own ListIndex that
            // picks its slot on the page.
            IsList = true;
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{E907F2CA-D75F-495f-AA3D-4A70D48B9E28}");
        }

        /// <summary>
        /// Sets the text and picture of one button from the application in its slot on the current
        /// page.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayDocument displayDocument = Plugin.DisplayDocument;
            DisplayButton button = displayDocument.Display.GetButtonFromID(buttonID);
            if (button == null)
                return;

            // Page size is the highest list index of this type on the active page plus one;
            // indexes 0 to 3 give 4 buttons per page.
            int buttonsToDisplay = displayDocument.Display.ActivePage.GetHighestListIndexByType(ID) + 1;

            int pageOffset = Document.PartnerAppHandler.SelectedApplicationListHandler.ScrollLevel * buttonsToDisplay;

            // With scroll level 2 and 4 buttons per page the offset is 8, so the button with
            // ListIndex 1 shows item 9. An index past the end gives empty text and picture.
            int itemIndexToName = pageOffset + button.ButtonType.ListIndex;

            button.TextObject.Text = Document.PartnerAppHandler.SelectedApplicationListHandler.GetApplicationNameAtIndex(itemIndexToName);
            button.PictureFileName = Document.PartnerAppHandler.SelectedApplicationListHandler.GetApplicationIconPathAtIndex(itemIndexToName);
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            //Check scroll level
            if (Document != null)
            {
                // Clamps the scroll level first, so a list that has shrunk since the last page
                // change does not leave buttons pointing past its end.
                Document.PartnerAppHandler.SelectedApplicationListHandler.CheckPagingIsValid();
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var bAttributes = new ButtonAttributes();

            //Check for an empty list
            if (Document.PartnerAppHandler.SelectedApplicationListHandler.ListCount == 0)
            {
                bAttributes.Selectable = Tristate.False;
                bAttributes.Visible = Tristate.False;
                return bAttributes;
            }

            // Uses the same page-size and offset sums as UpdateButtonAfterSelection, so visibility
            // and the shown item agree.
            int buttonsToDisplay = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ID) + 1;

            int pageOffset = Document.PartnerAppHandler.SelectedApplicationListHandler.ScrollLevel * buttonsToDisplay;

            int itemIndex = pageOffset + index;

            // A slot past the end of the list, such as the unused buttons on the last page, is
            // hidden. A filled slot gets the attributes as they were created.
            if (Document.PartnerAppHandler.SelectedApplicationListHandler.GetApplicationAtIndex(itemIndex) == null)
            {
                bAttributes.Visible = Tristate.False;
                bAttributes.Selectable = Tristate.False;
                return bAttributes;
            }
            return bAttributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                string text = HomePageResources.SelectedApplicationButtonTypeSetupViewText;
                // Fills the resource text's placeholder with the one-based position, so ListIndex
                // 0 shows as 1.
                text = text.Replace("%1%", (button.ButtonType.ListIndex + 1).ToString());
                button.FixedSetupViewText = text;
                // Locks the text so the setup label is not replaced by normal text.
                button.LockNormalText = true;
            }
        }
    }
}
