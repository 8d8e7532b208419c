/*
 * Defines a list button type that marks which row of the paged user list holds the active user.
 * Each button turns its list index and the shared scroll status into a position in the
 * application's user collection, then hides itself. It becomes visible, with fixed text and a gold
 * background, only when the user at that position has the same name as the active user. Unlike the
 * name and preview types it sets no default commands. In setup view each button shows only its
 * one-based position.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.PluginBase;
using System.Drawing;
using LanriNia.Communicator.Users.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Users
{
    class UserSelectedButtonType : SelectableListButtonTypeClass<UsersDocument>
    {
        #region Public Properties
        public static string ButtonTypeID 
        {
            get { return "{91A44944-9B41-4BE2-AC62-73D9FEF69AFD}"; }
        }

        #endregion

        #region Constructors

        public UserSelectedButtonType()
            : base(ButtonTypeID, UsersResources.UserSelectedButtonTypeName,
            UsersResources.UserSelectedButtonTypeDescription, UsersResources.SubSystem,
            UsersResources.UsersName)
        {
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

                // Zero-based row of this marker button among the buttons of this type on the page.
                int index = button.ButtonType.ListIndex;

                // A user hidden by some other plugin makes the index of the DisplayButton different from the
                // index of the UserInformation in the DisplayDocument's collection - Therefore get the row number
                // of the current page from the ButtonType and calculate the correct index from that
                int nbrUsed = document.Display.ActivePage.GetHighestListIndexByType(ButtonTypeID) + 1;
                // Example: five marker buttons (highest index 4) at scroll level 1 map index 0 to
                // user 1*5+0 = 5.
                int index1 = Document.UserPreviewScrollStatus * nbrUsed + index;

                UserInformationCollection users = document.Application.UserInformationCollection;
                // Hidden first, so every row other than the active user's ends hidden, including
                // rows past the end of the list.
                button.Visible = false;

                if (index1 >= 0 && index1 < users.Count)
                {
                    UserInformation info = (document.Application.UserInformationCollection.GetAt(index1) as UserInformation);

                    if (info != null)
                    {

                        // Users are matched by name, the same value the select-user command passes
                        // to SwitchUser.
                        if (info.Name == document.Application.ActiveUser.UserInformation.Name)
                        {
                            button.Visible = true;
                            button.TextObject.Text = "ü";
                            // ToWin32 turns the color into the integer form that BackgroundColor
                            // takes.
                            button.BackgroundColor = ColorTranslator.ToWin32(Color.Gold);

                            // A fixed amount of buttons without text and 
                            // maybe maximum two names/pictures is strange - This is the fastest speed to get some functionality!!!
                            button.Selectable = true;

                            // No need to look any further.....
                            return;
                        }
                    }
                }
                else
                {
                    // Rows past the end of the user list cannot be selected.
                    button.Selectable = false;
                }


            }

        }
        #endregion

        #region Command Execution Helper Methods
        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            return Document.SelectedUserItemAttributes;
        }

        protected override bool  IsSelectedItem(int buttonListIndex)
        {
            // No index is reported as selected; visibility alone shows the active user's row.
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
                // Example: list index 2 shows "3".
                button.FixedSetupViewText = (1 + button.ButtonType.ListIndex).ToString();
                button.LockNormalText = true;
            }
        }

    }
}
