/*
 * Puts a friend's name in one slot of a scrolling friend list. The slot's ListIndex and this
 * type's ButtonId go to GetUserForScroll, so the document resolves the user for the list keyed by
 * this id. FriendListScrollStatus reads the status of the list under this same id.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.FriendList
{
    class FriendListName : FacebookButtonTypeBase
    {
        public const string ButtonId = "{4CB001E9-5B85-44a0-88EA-C77EF71ACCC6}";

        public FriendListName(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeFriendListNameName, Resources.ButtonTypeFriendListNameDescription, Resources.MainGroupName, Resources.SubFriends)
        {
            IsList = true;
            DefaultCommands = new List<string>(new string[] { Commands.SetActiveUser.CommandId });
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            var faceboookUser = Document.GetUserForScroll(ButtonId, button.ButtonType.ListIndex);

            // With no user at this slot, the button is hidden and its earlier text is left in
            // place.
            if (faceboookUser == null)
            {
                button.Visible = false;
                return;
            }

            button.Visible = true;
            button.TextObject.Text = faceboookUser.Name;
            // A user with a null or empty UserId keeps its name on screen but is made
            // unselectable.
            Document.SetButtonSelectable(button, !string.IsNullOrEmpty(faceboookUser.UserId));
        }
    }
}
