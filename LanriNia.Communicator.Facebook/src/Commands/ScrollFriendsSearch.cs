/*
 * Scroll command that records three button type IDs in the inherited _idsToRefresh list. It hands
 * each scroll request to FacebookDocument.SetScrolling with the first of them as the scroll view
 * ID.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.Facebook.Commands
{
    class ScrollFriendsSearch : DetailedScrollCommand<FacebookDocument>
    {
        public const string CommandId = "{A7DA8F59-269A-46fe-9731-ABE22728A3C0}";

        public ScrollFriendsSearch() :
            base(CommandId, Resources.CommandScrollFriendSearchName, Resources.CommandScrollFriendSearchDescription, Resources.MainGroupName, Resources.SubSearch)
        {
            // The first two IDs also appear in SetActiveUser's connected list, and the first also
            // appears in SetLoggedInUserAsActiveUser's list, which ties these buttons to user
            // selection.
            _idsToRefresh.Add("{5CB79337-E5F3-4fd1-A6F2-F86A09378581}");
            _idsToRefresh.Add("{36296FD8-C9B5-4ca5-B279-522964E6B540}");
            _idsToRefresh.Add("{D6F0A368-1C00-4bb9-B6B3-90BC2842CA7E}");
        }

        protected override string GetScrollViewButtonID()
        {
            return "{5CB79337-E5F3-4fd1-A6F2-F86A09378581}";
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            return Document.SetScrolling(type, numberOfLinesToScroll, buttonCount, GetScrollViewButtonID());
        }
    }
}
