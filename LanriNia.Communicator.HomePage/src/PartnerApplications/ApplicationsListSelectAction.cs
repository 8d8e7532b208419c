/*
 * Button-only command that toggles whether the partner application under the pressed button is
 * selected. It turns the pressed button's list position into an index into the whole application
 * list. It then flips that application's selection in PartnerAppHandler. Finally it refreshes the
 * selection marks, the selected-applications buttons and the selected-list scroll button.
 */
#region Using directives

using System;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.HomePage.Properties;
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities.Forms;
using System.Windows.Forms;

#endregion

namespace LanriNia.Communicator.HomePage.PartnerApplications
{
    /// <summary>
    /// A command for selecting or deselecting an application in the partner application list
    /// </summary>
    public class ApplicationsListSelectAction : PluginCommandClass<HomePageDocument>
    {
        public const string CommandID = "{C1881755-F9E2-4aaf-950B-E8EFA14F4049}";
                   

        public ApplicationsListSelectAction()
            : base(CommandID,
            HomePageResources.ApplicationsListSelectActionName,
            HomePageResources.ApplicationsListSelectActionDescription,
            HomePageResources.HomePageGroupName,
            HomePageResources.ApplicationMainGroupName)
        {
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(ApplicationsListSelectedButtonType.ButtonTypeID);
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayButton lastBtn = Document.DisplayDocument.PressedButton;
            // Nothing happens without a pressed button, and a pressed button of any other type is
            // ignored as well.
            if (lastBtn != null)
            {
                string btnTypeId = lastBtn.ButtonType.ButtonTypeID;
                if (btnTypeId.Equals(ApplicationListButtonType.ButtonTypeID))
                {
                    SelectApplication(Document.DisplayDocument, lastBtn, ApplicationListButtonType.ButtonTypeID);
                }
                else if(btnTypeId.Equals(ApplicationsListSelectedButtonType.ButtonTypeID))
                {
                    SelectApplication(Document.DisplayDocument, lastBtn, ApplicationsListSelectedButtonType.ButtonTypeID);
                }
            }
        }

        /// <summary>
        /// The index is ListIndex plus scroll level times page size; for example 5 buttons, level 1
        /// and ListIndex 2 give 7. The page size comes from the pressed button's own type, but the
        /// scroll level always comes from the application list handler. A list button and a mark
        /// button at the same position therefore give the same index when both types have the same
        /// number of buttons on the page.
        /// </summary>
        private void SelectApplication(DisplayDocument displayDoc, DisplayButton lastBtn, string buttonId)
        {
            int indexOfAppPressed = lastBtn.ButtonType.ListIndex;
            int buttonOnPageCount = (displayDoc.Display.ActivePage.GetHighestListIndexByType(buttonId) + 1);
            int scrollLevel = Document.PartnerAppHandler.ApplicationListHandler.ScrollLevel;
            int offsetBtns = scrollLevel * buttonOnPageCount;
            int index = offsetBtns + indexOfAppPressed;

            // The bound check uses the full index, so a position on a later page that lies
            // past the end of the list is ignored.
            if (index < Document.PartnerAppHandler.ApplicationsCount())
            {
                if (Document.PartnerAppHandler.IsSelected(index) == false)
                {
                    Document.PartnerAppHandler.SelectApplication(index);
                }
                else
                {
                    Document.PartnerAppHandler.DeselectSelectApplication(index);
                }
            }

            // Buttons are refreshed even when the index was out of range and nothing changed.
            UpdateButtons(displayDoc);
        }

        private void UpdateButtons(DisplayDocument displayDoc)
        {
            ButtonTypeHandler buttonHandler = (ButtonTypeHandler)displayDoc.Application.Tools.ButtonTypeHandler;
            buttonHandler.UpdateButtonsByType(ApplicationsListSelectedButtonType.ButtonTypeID);
            buttonHandler.UpdateButtonsByType(SelectedApplicationsButtonType.ButtonTypeID);
            buttonHandler.UpdateButtonsByType(ApplicationSelectedListScrollButtonType.ButtonTypeID);
        }
    }
}
