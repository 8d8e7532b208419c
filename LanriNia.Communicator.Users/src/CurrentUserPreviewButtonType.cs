/*
 * Defines a button type that shows the active user's picture on a display button. UpdateButton
 * sets the button's picture file name from the active user's information. UpdateButtonSetupView
 * replaces the setup-view text with a fixed resource caption and locks the normal text. Both
 * return early when the document fails to initialize or no button matches the given ID.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.Users.Properties;

namespace LanriNia.Communicator.Users
{
    class CurrentUserPreviewButtonType: PluginButtonTypeClass<UsersDocument>
    {
        private static string ButtonTypeID
        {
            get { return "{684D4B28-3668-4a21-878C-85D96A9D6CFA}"; }
        }

        public CurrentUserPreviewButtonType():
            base(ButtonTypeID, UsersResources.CurrentUserPreviewButtonTypeName, UsersResources.CurrentUserPreviewButtonTypeDescription,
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
                // The picture is taken from ActiveUser at each update, so it changes when the
                // active user changes.
                button.PictureFileName = document.Application.ActiveUser.UserInformation.Picture;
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
                button.FixedSetupViewText = UsersResources.CurrentUserPreviewButtonTypeSetupViewText;
                // Locking the normal text keeps the fixed caption in place of the button's own
                // text.
                button.LockNormalText = true;
            }
        }

    }
}
