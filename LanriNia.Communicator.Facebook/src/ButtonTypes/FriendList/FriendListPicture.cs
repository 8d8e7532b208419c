/*
 * Puts a friend's picture in one slot of a scrolling friend list. The slot's ListIndex and this
 * type's own ButtonId go to GetUserForScroll. A missing user hides the slot. Otherwise the user's
 * picture path is set, and the slot is selectable only when the user has a UserId. Selecting runs
 * SetActiveUser by default.
 */
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.FriendList
{
    class FriendListPicture : FacebookButtonTypeBase
    {
        public const string ButtonId = "{82E5DF25-C29D-475b-905B-674E2316B6B3}";

        public FriendListPicture(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeFriendListPictureName, Resources.ButtonTypeFriendListPictureDescription, Resources.MainGroupName, Resources.SubFriends)
        {
            DefaultCommands = new System.Collections.Generic.List<string>(new string[] {Commands.SetActiveUser.CommandId});
            IsList = true;
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            var facebookUser = Document.GetUserForScroll(ButtonId, button.ButtonType.ListIndex);

            if (facebookUser == null)
            {
                button.Visible = false;
                return;
            }

            button.Visible = true;
            button.PictureFileName = facebookUser.GetPicturePath();
            // Follows the same rule as FriendListName: a null or empty UserId leaves the picture
            // visible but unselectable.
            if (string.IsNullOrEmpty(facebookUser.UserId))
            {
                Document.SetButtonSelectable(button, false);
            }
            else
            {
                Document.SetButtonSelectable(button, true);
            }
        }
    }
}
