/*
 * Presents the scroll status text of the friend name list.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.FriendList
{
    class FriendListScrollStatus : FacebookButtonTypeBase
    {
        public const string ButtonId = "{E9535C01-EC32-4331-936D-99076B7AF086}";

        public FriendListScrollStatus(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeFriendListScrollStatusName, Resources.ButtonTypeFriendListScrollStatusDescription, Resources.MainGroupName, Resources.SubFriends)
        {
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            // The status is looked up with FriendListName's ButtonId, not this button's own id, so
            // it reflects the list FriendListName registers with GetUserForScroll. A list kept
            // under any other id is not reflected here.
            button.TextObject.Text = Document.GetListScrollStatus(FriendListName.ButtonId);
        }
    }
}
