/*
 * Defines a selectable list button type that shows one user's name per button, paged by the
 * document's shared scroll status. Each button combines its list index with the scroll level to
 * pick a position in the application's user collection. It then writes that user's name into its
 * text and is made selectable when a user is found there. New buttons get the select-user command
 * by default. In setup view each button shows a fixed caption followed by its one-based list
 * position.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Users.Properties;

namespace LanriNia.Communicator.Users
{
    class UserNameButtonType : SelectableListButtonTypeClass<UsersDocument>
    {
        #region Public Properties
        public static string ButtonTypeID 
        {
            get { return "{439D6C08-F16B-4446-BC3A-2244AC660E24}"; }
        }

        #endregion

        #region Constructors

        public UserNameButtonType()
            : base(ButtonTypeID, UsersResources.UserNameButtonTypeName,
            UsersResources.UserNameButtonTypeDescription, UsersResources.SubSystem,
            UsersResources.UsersName)
        {
            // Buttons of this type start with the select-user command, which uses the same index
            // arithmetic to switch to the pressed user.
            DefaultCommands = new List<string>();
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

                // Zero-based row of this button among the list buttons of this type on the page.
                int index = button.ButtonType.ListIndex;

                // A user hidden by some other plugin makes the index of the DisplayButton different from the
                // index of the UserInformation in the DisplayDocument's collection - Therefore get the row number
                // of the current page from the ButtonType and calculate the correct index from that

                int nbrUsed = document.Display.ActivePage.GetHighestListIndexByType(ButtonTypeID) + 1;
                // Example: three name buttons on the page (highest index 2) at scroll level 2 map
                // the button with index 1 to user 2*3+1 = 7.
                int index1 = Document.UserPreviewScrollStatus * nbrUsed + index;

                UserInformationCollection users = document.Application.UserInformationCollection;
                // Stays empty when the computed position lies past the end of the user list, which
                // clears the button's text.
                string userName = string.Empty;

                if (index1 >= 0 && index1 < users.Count)
                {
                    UserInformation info = (document.Application.UserInformationCollection.GetAt(index1) as UserInformation);

                    if (info != null)
                    {
                        userName = info.Name;
                        button.Selectable = true;
                    }
                }
                else
                {
                    // Rows beyond the last user cannot be selected.
                    button.Selectable = false;
                }


                button.TextObject.Text = userName;
            }

        }
        #endregion

        #region Command Execution Helper Methods
        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            // Every selected button of this type uses the document's shared attributes.
            return Document.SelectedUserItemAttributes;
        }

        protected override bool  IsSelectedItem(int buttonListIndex)
        {
            // No button is reported as the selected item, whatever its index.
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
                // Example: the button with list index 0 shows the caption followed by " 1".
                button.FixedSetupViewText = UsersResources.UserNameButtonTypeSetupViewText + " " + (1 + button.ButtonType.ListIndex).ToString();
                button.LockNormalText = true;
            }
        }

    }
}
