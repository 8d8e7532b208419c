/*
 * Scroll command that registers three button type IDs in the inherited _idsToRefresh list and
 * routes scroll requests to FacebookDocument.SetScrolling with a fixed scroll view ID.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.Facebook.Commands
{
    class ScrollFriendsList : DetailedScrollCommand<FacebookDocument>
    {
        public const string CommandId = "{6E5430B2-473F-4e47-AAA9-527C18F9FE0F}";

        public ScrollFriendsList() :
            base(CommandId, Resources.CommandScrollFriendsListName, Resources.CommandScrollFriendsListDescription, Resources.MainGroupName, Resources.SubFriends)
        {
            // In most sibling scroll commands the scroll view ID is the first entry, but here it
            // is the second. The first two IDs are also in SetActiveUser's connected list.
            _idsToRefresh.Add("{82E5DF25-C29D-475b-905B-674E2316B6B3}");
            _idsToRefresh.Add("{4CB001E9-5B85-44a0-88EA-C77EF71ACCC6}");
            _idsToRefresh.Add("{E9535C01-EC32-4331-936D-99076B7AF086}");
        }

        protected override string GetScrollViewButtonID()
        {
            return "{4CB001E9-5B85-44a0-88EA-C77EF71ACCC6}";
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            return Document.SetScrolling(type, numberOfLinesToScroll, buttonCount, GetScrollViewButtonID());
        }
    }

 
}
