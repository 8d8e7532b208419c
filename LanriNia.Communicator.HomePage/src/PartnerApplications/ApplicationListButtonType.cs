/*
 * Button type whose buttons each show one slot of the current page of the partner application
 * list. A button's index into the whole list is its ListIndex plus ScrollLevel times the number of
 * such buttons on the active page. That index picks the title and icon from the shared
 * ApplicationListHandler. Paging is clamped before each update, and buttons past the end of the
 * list are hidden and made unselectable.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.HomePage.PartnerApplications
{
    public class ApplicationListButtonType : MultiStateButtonType<HomePageDocument>
    {
        public static string ButtonTypeID
        {
            get { return "{ED338426-2913-432f-B8A4-C83B7693FCDE}"; }
        }

        public ApplicationListButtonType()
            : base(
            ButtonTypeID,
            HomePageResources.ApplicationListButtonName,
            HomePageResources.ApplicationListButtonDescription,
            HomePageResources.HomePageGroupName,
            HomePageResources.ApplicationMainGroupName)
        {
            IsList = true;
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{E907F2CA-D75F-495f-AA3D-4A70D48B9E28}");
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayDocument displayDoc = Plugin.DisplayDocument;
            var button = displayDoc.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The page size is the highest list index of this type on the active page plus
                // one. For example, 4 buttons (indexes 0..3) at scroll level 2 make the button
                // with ListIndex 1 show item 2*4+1 = 9.
                int buttonOnPageCount = (displayDoc.Display.ActivePage.GetHighestListIndexByType(ID) + 1);
                int scrollLevel = Document.PartnerAppHandler.ApplicationListHandler.ScrollLevel;
                int offsetBtns = scrollLevel*buttonOnPageCount;
                int index = offsetBtns + button.ButtonType.ListIndex;
                // For an out-of-range index the handler returns empty text and an empty icon path.
                button.TextObject.Text = Document.PartnerAppHandler.ApplicationListHandler.GetApplicationNameAtIndex(index);
                button.PictureFileName = Document.PartnerAppHandler.ApplicationListHandler.GetApplicationIconPathAtIndex(index);
            }
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            if (Document != null)
            {
                // Clamps the scroll level first, so a shrunken list or fewer buttons on the page
                // can't leave the offset past the last page.
                Document.PartnerAppHandler.ApplicationListHandler.CheckPagingIsValid();
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            ButtonAttributes result = new ButtonAttributes();

            // With an empty list the button stays visible but can't be selected.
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
            // Past the end of the list the button is hidden as well as unselectable; otherwise the
            // default attributes are returned.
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
                string text = HomePageResources.ApplicationItem;
                int currentNumber = button.ButtonType.ListIndex + 1;
                // The %1% placeholder in the resource text is replaced by the one-based button
                // number, so ListIndex 0 shows as 1.
                text = text.Replace("%1%", currentNumber.ToString());

                button.FixedSetupViewText = text;
                button.LockNormalText = true;
            }
        }
    }
}
