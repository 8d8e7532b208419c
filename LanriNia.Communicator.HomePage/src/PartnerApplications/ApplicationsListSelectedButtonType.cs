/*
 * List button type that shows, beside each application list entry, whether that application is
 * selected. It uses the same paging arithmetic as the application list buttons, with this type's
 * own button count and the application list handler's scroll level. Slots past the end of the list
 * are hidden and made unselectable. ApplicationsListSelectAction toggles the selection and then
 * refreshes these buttons.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.HomePage.PartnerApplications
{
    public class ApplicationsListSelectedButtonType : MultiStateButtonType<HomePageDocument>
    {
        public static string ButtonTypeID
        {
            get { return "{A33D97B2-9A3C-46e6-A1F5-2224F6FB1C48}"; }
        }

        public ApplicationsListSelectedButtonType()
            : base(
            ButtonTypeID,
            HomePageResources.ApplicationsListSelectedButtonTypeName,
            HomePageResources.ApplicationsListSelectedButtonTypeDescription,
            HomePageResources.HomePageGroupName,
            HomePageResources.ApplicationMainGroupName)
        {
            IsList = true;
            DefaultCommands = new List<string>();
            DefaultCommands.Add(ApplicationsListSelectAction.CommandID);
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayDocument displayDoc = Plugin.DisplayDocument;
            var button = displayDoc.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // For example, 6 mark buttons at scroll level 1 make the button with ListIndex 0
                // refer to application 6.
                int buttonOnPageCount = (displayDoc.Display.ActivePage.GetHighestListIndexByType(ID) + 1);
                int scrollLevel = Document.PartnerAppHandler.ApplicationListHandler.ScrollLevel;
                int offsetBtns = scrollLevel * buttonOnPageCount;
                int index = offsetBtns + button.ButtonType.ListIndex;

                // Buttons at or beyond the application count keep their previous text and font.
                if (index < Document.PartnerAppHandler.ApplicationsCount())
                {
                    // The font is set before the text so that the single mark character is drawn
                    // as a symbol glyph. The mark is shown when the application is selected and
                    // cleared otherwise.
                    button.TextFont.Name = "Wingdings";
                    button.TextObject.Text = Document.PartnerAppHandler.IsSelected(index) ? "ü" : String.Empty;
                }
            }
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            if (Document != null)
            {
                // Clamps the shared scroll level before the update so the index worked out above
                // stays within the list's pages.
                Document.PartnerAppHandler.ApplicationListHandler.CheckPagingIsValid();
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            ButtonAttributes result = new ButtonAttributes();

            // An empty list leaves the button visible but unselectable.
            if (Document.PartnerAppHandler.ApplicationListHandler.ListCount == 0)
            {
                result.Selectable = Tristate.False;
                return result;
            }

            int buttonOnPageCount = (Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ID) + 1);
            int scrollLevel = Document.PartnerAppHandler.ApplicationListHandler.ScrollLevel;
            int offsetBtns = scrollLevel * buttonOnPageCount;
            int realIndex = offsetBtns + index;

            var application = Document.PartnerAppHandler.ApplicationListHandler.GetApplicationAtIndex(realIndex);
            if (application == null)
            {
                result.Visible = Tristate.False;
                result.Selectable = Tristate.False;
                return result;
            }
            return result;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int currentNumber = button.ButtonType.ListIndex + 1;
                // The setup view labels each mark button with its one-based position, so ListIndex
                // 2 shows 3.
                button.FixedSetupViewText = currentNumber.ToString();

                button.LockNormalText = true;
            }
        }
    }
}
