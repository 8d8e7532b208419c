/*
 * Defines a button type that shows the name of the application's active user on a display button.
 * UpdateButton copies that name into the button text. UpdateButtonSetupView gives the button a
 * fixed resource caption in setup view and locks its normal text. Both methods first call the
 * document's Initialize and do nothing when it returns false. They also do nothing when the button
 * ID resolves to no button.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.Users.Properties;

namespace LanriNia.Communicator.Users
{
    class CurrentUserNameButtonType: PluginButtonTypeClass<UsersDocument>
    {
        #region Public Properties
        /// <summary>
        /// Fixed identifier handed to the base constructor; the select and scroll code compare
        /// other button types' IDs in the same way.
        /// </summary>
        public static string ButtonTypeID
        {
            get { return "{2AA486A9-3C74-43ff-9840-C0CDAC79764B}"; }
        }
        #endregion


        public CurrentUserNameButtonType():
            base(ButtonTypeID, UsersResources.CurrentUserNameButtonTypeName, UsersResources.CurrentUserNameButtonTypeDescription,
            UsersResources.SubSystem, UsersResources.UsersName)
        {
            
        }

        public override void  UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayDocument document = Document.DisplayDocument;
            DisplayButton button = document.Display.GetButtonFromID(buttonID);
            if (!Document.Initialize())
            {
                return;
            }

            if (button != null)
            {
                // The name is read through ActiveUser at each update, so the text follows
                // whichever user is active at that moment.
                button.TextObject.Text = document.Application.ActiveUser.UserInformation.Name;
            }

        }
        public override void  UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (!Document.Initialize())
            {
                return;
            }

            if (button != null)
            {
                button.FixedSetupViewText = UsersResources.CurrentUserNameButtonTypeSetupViewText;
                button.LockNormalText = true;
            }
        }

    }
}
