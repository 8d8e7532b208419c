/*
 * Defines a selectable list button type that shows one user's picture per button, paged by the
 * document's shared scroll status. Each button turns its list index and the current scroll level
 * into a position in the application's user collection. It loads that user's picture file name and
 * becomes selectable when a user exists at that position. Otherwise it gets an empty picture name.
 * Buttons of this type start with the select-user command, and in setup view they show a fixed
 * caption plus their one-based position.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Users.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Users
{
    class UserPreviewButtonType : SelectableListButtonTypeClass<UsersDocument>
    {
        #region Public Properties
        public static string ButtonTypeID 
        {
            get { return "{35CF771C-8310-4bb2-9744-B274BFF25EF1}"; }
        }

        #endregion

        #region Constructors

        public UserPreviewButtonType()
            : base(ButtonTypeID, UsersResources.UserPreviewButtonTypeName,
            UsersResources.UserPreviewButtonTypeDescription, UsersResources.SubSystem,
            UsersResources.UsersName)
        {
            DefaultCommands = new List<string>();
            // The select-user command repeats the index arithmetic below to find which user the
            // pressed picture belongs to.
            DefaultCommands.Add(SelectUserCommand.CommandID);
        }

        #endregion

        #region Abstract BaseListButtonClass Implementations
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayDocument document = Plugin.DisplayDocument;
            DisplayButton button = document.Display.GetButtonFromID(buttonID);
            if (!Document.Initialize())
            {
                return;
            }

            if (button != null)
            {

                // Zero-based row of this button among the preview buttons on the page.
                int index = button.ButtonType.ListIndex;

                // A user hidden by some other plugin makes the index of the DisplayButton different from the
                // index of the UserInformation in the DisplayDocument's collection - Therefore get the row number
                // of the current page from the ButtonType and calculate the correct index from that

                int nbrUsed = document.Display.ActivePage.GetHighestListIndexByType(ButtonTypeID) + 1;
                // Example: four preview buttons (highest index 3) at scroll level 1 map the button
                // with index 2 to user 1*4+2 = 6.
                int index1 = Document.UserPreviewScrollStatus * nbrUsed + index;

                UserInformationCollection users = document.Application.UserInformationCollection;
                // An empty name is written when no user falls on this row, so the button shows no
                // stale picture after scrolling.
                string pictureName = string.Empty;

                if (index1 >= 0 && index1 < users.Count)
                {
                    UserInformation info = (document.Application.UserInformationCollection.GetAt(index1) as UserInformation);

                    if (info != null)
                    {
                        pictureName = info.Picture;
                        button.Selectable = true;
                    }
                }
                else
                {
                    // Rows past the end of the user list are made unselectable.
                    button.Selectable = false;
                }


                button.PictureFileName = pictureName;
            }

        }
        #endregion

        #region Command Execution Helper Methods
        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            // All selected preview buttons share the document's attribute set.
            return Document.SelectedUserItemAttributes;
        }

        protected override bool  IsSelectedItem(int buttonListIndex)
        {
            // Always false, so no preview button is treated as the selected item.
            return false;
        }
        #endregion


        public override void  UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            if (!Document.Initialize())
            {
                return;
            }

            DisplayDocument document = Plugin.DisplayDocument;
            DisplayButton button = document.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // Example: list index 3 shows the caption followed by " 4".
                button.FixedSetupViewText = UsersResources.UserPreviewButtonTypeSetupViewText + " " + (button.ButtonType.ListIndex + 1).ToString();
                button.LockNormalText = true;
            }
        }

    }
}
