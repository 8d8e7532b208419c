/*
 * Runs when a selected display button is pressed. It resolves the button's selected-list item and
 * then either starts a partner application by the item's index or opens the item's page set by
 * path. OpenPageSet asks whether to remove a listed but unavailable path, and on Yes removes it
 * and refreshes the selected, favorite and scroll-status buttons instead of navigating. Unlike the
 * favorite command, it leaves the favorite options unchanged when an entry is removed.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;


namespace LanriNia.Communicator.HomePage
{
	internal class GoToSelectedDisplayCommand : PluginCommandClass<HomePageDocument>
	{        
		/// <summary>
		/// Fixed identifier for this command, separate from the favorite command's.
		/// </summary>
		public static string CommandID
		{
			get 
			{
				return "{9265B724-D0BD-4c73-945A-0A462447117A}";
			}
		}

		public GoToSelectedDisplayCommand()
			: base(
			CommandID, 
			HomePageResources.GoToSelectedDisplayName,
			HomePageResources.GoToSelectedDisplayDescription,
			HomePageResources.HomePageGroupName,
			HomePageResources.SelectedDisplaysSubGroup)
		{
            ButtonOnlyCommand = true;
		}
        
		/// <summary>
		/// 
		/// </summary>
		/// <param name="properties"></param>
		public override void Execute(List<IProperty> properties)
		{
            // The command works only from the pressed button and returns at once when there is
            // none.
            DisplayButton btn = Document.DisplayDocument.PressedButton;
            if (btn == null)
            {
                return;
            }

			// The ordinal comparison lets only SelectedDisplayButtonType buttons through, and
			// others are ignored.
			if (btn.ButtonType.ButtonTypeID.Equals(SelectedDisplayButtonType.ButtonTypeID)) 
			{
                SelectedListItem foundItem = Document.GetSelectedListItem(btn.ButtonType);
                if (foundItem != null)
                {
                    // Partner application items are started by their list index, and page-set
                    // items are opened by path.
                    if (foundItem.IsPartnerApplication)
                    {
                        RunApplication(foundItem.Index);
                    }
                    else
                    {
                        OpenPageSet(foundItem.Path);
                    }
                }
			}
        }

        void RunApplication(int selectedIndex)
        {
            Document.PartnerAppHandler.StartSelectedApplicationAtIndex(selectedIndex);
        }

        private void OpenPageSet(string path)
        {
            // An empty path does nothing.
            if (!String.IsNullOrEmpty(path))
            {
                bool validationFlag = true;

                SelectedDisplaysCollection selDisplays = Document.DisplayDocument.Application.ActiveUser.UserOptions.SelectedDisplaysCollection;                
                int result = selDisplays.GetIndex(path);

                // Availability is checked for any index found, the first entry included. A path
                // that is not in the list goes straight to navigation.
                if ((result >= 0) && (selDisplays.ExistsAt(result) == false))
                {
                    // Answering No keeps the entry and still navigates to the path below.
                    if (CommunicatorMessageBox.Show(Plugin.Name, HomePageResources.QuestionRemoveUnavailableSelectedPageset,
                                                     VsMsgBoxType.vsMsgBoxYesNo,
                                                     VsMsgBoxIcon.vsMsgBoxQuestion) == VsMsgBoxResult.vsMsgBoxResultYes)
                    {
                        // Only the selected-displays entry is removed, and favorite slots that
                        // name the same path keep it.
                        selDisplays.Remove(result);

                        ButtonTypeHandler btnTypeHandler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
                        btnTypeHandler.UpdateButtonsByType(SelectedDisplayButtonType.ButtonTypeID);
                        btnTypeHandler.UpdateButtonsByType(FavoriteDisplayButtonType.ButtonTypeID);
                        btnTypeHandler.UpdateButtonsByType(SelectedDisplayScrollStatusButtonType.ButtonTypeID);
                        // Skips navigation to the display that was just removed.
                        validationFlag = false;
                    }
                }

                if (validationFlag)
                {
                    NavigationHandler navigationHandler = Document.DisplayDocument.Application.Tools.NavigationHandler;
                    navigationHandler.GoToDisplay(path);
                }
            }
        }
    }
}
