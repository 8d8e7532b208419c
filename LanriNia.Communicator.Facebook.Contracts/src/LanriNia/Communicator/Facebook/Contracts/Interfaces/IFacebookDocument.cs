/*
 * Exposes the window rectangle and lets a browser ask for login, friend-request, add-friend or
 * remove-friend pages, or expire a friends list.
 */
using System.Drawing;

namespace LanriNia.Communicator.Facebook.Contracts.Interfaces
{
    public interface IFacebookDocument
    {
        Rectangle WindowRectangle { get; }

        void ExpireFriendsList(string userId);
        void TryNavigatingToNameLoginPage();
        void TryNavigatingToNameFriendRequestsPage();
        void TryNavigatingToNameAddFriendPage();
        void TryNavigatingToNameRemoveFriendPage();
    }
}
