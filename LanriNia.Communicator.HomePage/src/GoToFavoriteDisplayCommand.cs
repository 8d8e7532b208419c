/*
 * Runs when a favorite display button is pressed. It resolves the pressed button's favorite item
 * and opens the item's path. Before navigating, OpenPageSet looks the path up in the user's
 * selected displays. If the path is listed but no longer available and the user agrees, it removes
 * the entry, blanks each of the four favorite slots that point to it and refreshes three button
 * types instead of navigating. In every other case it navigates to the path.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;


namespace LanriNia.Communicator.HomePage
{
	internal class GoToFavoriteDisplayCommand : PluginCommandClass<HomePageDocument>
	{        
		/// <summary>
		/// Fixed identifier that FavoriteButtonType adds as the default command of its buttons.
		/// </summary>
		public static string CommandID
		{
			get 
			{
				return "{768136C5-3007-492b-B662-B12BCDB18BFB}";
			}
		}

		public GoToFavoriteDisplayCommand()
			: base(
			CommandID, 
			HomePageResources.GoToFavoriteDisplayName,
			HomePageResources.GoToFavoriteDisplayDescription,
			HomePageResources.HomePageGroupName,
			HomePageResources.FavoritesSubGroup)
		{
            ButtonOnlyCommand = true;
		}
        
		/// <summary>
		/// 
		/// </summary>
		/// <param name="properties"></param>
		public override void Execute(List<IProperty> properties)
		{
            // Only the pressed button tells which favorite to open, so with no pressed button the
            // command does nothing.
            DisplayButton btn = Document.DisplayDocument.PressedButton;
            if (btn != null)
            {
                // Buttons of any other type are ignored.
                if (IsSupportedButtonTypeID(btn.ButtonType.ButtonTypeID))
                {
                    SelectedListItem foundItem = null;

                    foundItem = Document.GetFavoriteItem(btn.ButtonType);

                    // A null item means no favorite is set for this button, and nothing happens.
                    if (foundItem != null)
                    {
                        OpenPageSet(foundItem.Path);
                    }
                }
            }
        }

        private void OpenPageSet(string path)
        {
            // An empty path does nothing, with no prompt and no navigation.
            if (!String.IsNullOrEmpty(path))
            {
                // Stays true unless the user agrees to remove an unavailable entry.
                bool validationFlag = true;

                SelectedDisplaysCollection selDisplays = Document.DisplayDocument.Application.ActiveUser.UserOptions.SelectedDisplaysCollection;                
                int result = selDisplays.GetIndex(path);

                // Availability is checked for any index found, the first entry included. A path
                // that is not in the list goes straight to navigation.
                if ((result >= 0) && (selDisplays.ExistsAt(result) == false))
                {
                    // Answering No leaves the list unchanged and still navigates to the
                    // unavailable path below.
                    if (CommunicatorMessageBox.Show(Plugin.Name, HomePageResources.QuestionRemoveUnavailableSelectedPageset,
                                                     VsMsgBoxType.vsMsgBoxYesNo,
                                                     VsMsgBoxIcon.vsMsgBoxQuestion) == VsMsgBoxResult.vsMsgBoxResultYes)
                    {
                        selDisplays.Remove(result);
                                   
                        UserOptions uo = Document.DisplayDocument.Application.ActiveUser.UserOptions;
                        FavoriteOptions fo = uo.FavoriteOptions;
                        // The comparison ignores case, so "Board" and "board" match. All four
                        // slots are checked because one path can be the favorite for several
                        // categories.
                        if (string.Compare(fo.CommunicationBoard, path, true) ==  0)
                        {
                            fo.CommunicationBoard = "";
                        }
                        if (string.Compare(fo.Keyboard, path, true) ==  0)
                        {
                            fo.Keyboard = "";
                        }
                        if (string.Compare(fo.Email, path, true) ==  0)
                        {
                            fo.Email = "";
                        }
                        if (string.Compare(fo.TextMessaging, path, true) ==  0)
                        {
                            fo.TextMessaging = "";
                        }

                        // Refreshes the three button types that show selected-display data, so
                        // they stop showing the removed entry.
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
  
        /// <summary>
        /// Only FavoriteDisplayButtonType buttons are handled by this command.
        /// </summary>
        private bool IsSupportedButtonTypeID(string id)
        {
            return id == FavoriteDisplayButtonType.ButtonTypeID;
        }
    }
}
