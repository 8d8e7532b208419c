using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Users.Properties;


namespace LanriNia.Communicator.Users
{
    class SelectUserCommand: PluginCommandClass<UsersDocument>
    {
        #region Public Consts
        public static string CommandID
        {
            get { return "{613DA21D-3010-4f06-A4FD-839DFA66E1C4}"; }
        }
        #endregion

        #region Constructors
        public SelectUserCommand():
            base( CommandID, UsersResources.SelectUserCommandName, UsersResources.SelectUserCommandDescription,
            UsersResources.SubSystem, UsersResources.PluginName)
        {

            ButtonOnlyCommand = true;
        }
        #endregion

        #region IPluginCommand Members

        public override void  Execute(List<IProperty> properties)
        {
            // Counted on every press, including presses that do not lead to a user switch.
            ExecuteCount++;
            DisplayDocument document = Document.DisplayDocument;
            DisplayButton button = document.PressedButton;

            if (button != null)
            {
                // The user name button contains the index of the place it is placed in
                // the user information list....
                ButtonType type = button.ButtonType;

                // Only name and preview buttons carry a list index that maps onto a user; any
                // other pressed button is ignored.
                if (type.ButtonTypeID.Equals(UserNameButtonType.ButtonTypeID) ||
                    type.ButtonTypeID.Equals(UserPreviewButtonType.ButtonTypeID))
                {
                    int index = button.ButtonType.ListIndex;

                    // A user hidden by some other plugin makes the index of the DisplayButton different from the
                    // index of the UserInformation in the DisplayDocument's collection - Therefore get the row number
                    // of the current page from the ButtonType and calculate the correct index from that
                    int nbrUsed = document.Display.ActivePage.GetHighestListIndexByType(button.ButtonType.ButtonTypeID) + 1;
                    // The page size comes from the type of the pressed button, so a page with
                    // different numbers of name and preview buttons gives different mappings for
                    // each type.
                    int index1 = Document.UserPreviewScrollStatus * nbrUsed + index;

                    UserInformationCollection users = document.Application.UserInformationCollection;
                    if (index1 >= 0 && index1 < users.Count)
                    {
                        UserInformation user = (document.Application.UserInformationCollection.GetAt(index1) as UserInformation);
                        // The result of the cast is not null-checked here, unlike the list button
                        // updates.
                        document.Application.SwitchUser(user.Name);
                    }

                }
            }


        }
        #endregion
    }
}
