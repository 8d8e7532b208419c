/*
 * Declares a browser control that is bound to an IFacebookDocument, runs inside a screen Rectangle
 * between Start and Stop, and offers click and navigation actions.
 */
using System.Drawing;

namespace LanriNia.Communicator.Facebook.Contracts.Interfaces
{
    public interface IFacebookBrowser
    {
        void Initialize(IFacebookDocument document);
        void Start(Rectangle bound, bool placeOnButton, string currentUserId);
        void Stop();
        bool Active();
        void ClickLoginButton();
        void ClickKeepMeLoggedInCheckbox();
        void ConfirmOrIgnoreHighlightedRequest(bool confirm);
        void ChooseForm(string elementName);
        string GetHighlightedUid();
        void SelectRequest();
        void ToggleFriend(bool remove);
        void SetUrl(UrlType type, string extraData);
        void StartResizeTimer();

        /// <summary>
        /// C# requires the out values to be set on every normal return, including false.
        /// </summary>
        bool UserSetup(out string name, out string id, out string accessToken);
        bool UserTest(string accessToken);
    }

    public enum UrlType
    {
        AddFriendDialog,
        RemoveFriendDialog,
        FriendRequestsDialog,
        CustomUrl
    }
}
