using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.ButtonTypes.Notifications;
using LanriNia.Communicator.Facebook.ButtonTypes.Profile;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;
using LanriNia.Communicator.Facebook.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.Commands.Browser
{
    /// <summary>
    /// Opens the browser at a page: the one the command names, else the one of the pressed
    /// button (the friend requests, or adding or removing the active user as a friend).
    /// </summary>
    internal class BrowserOpen : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{26A3521E-4DC9-4b09-AC76-1BFC075971B2}";
        private const string UrlTypeProperty = "UrlType";
        private const string UrlProperty = "Url";

        public BrowserOpen()
            : base(CommandId, Resources.CommandBrowserOpenName, Resources.CommandBrowserOpenDescription, Resources.MainGroupName, Resources.SubBrowser)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            int type = GetPropertyValue(properties, UrlTypeProperty, -1);
            if (type < 0)
            {
                var button = Plugin.DisplayDocument.PressedButton;
                string buttonTypeId = button != null ? button.ButtonType.ButtonTypeID : null;
                if (buttonTypeId == NumberOfFriendRequests.ButtonId)
                {
                    type = (int)UrlType.FriendRequestsDialog;
                }
                else if (buttonTypeId == AddOrRemoveFriend.ButtonId)
                {
                    type = Document.AreFriends(Document.GetCurrentUser().UserId) ? (int)UrlType.RemoveFriendDialog : (int)UrlType.AddFriendDialog;
                }
                else
                {
                    return;
                }
            }

            Document.OpenBrowser((UrlType)type, GetPropertyValue(properties, UrlProperty, string.Empty));
        }
    }

    /// <summary>
    /// Opens the browser at the active user's profile.
    /// </summary>
    internal class ShowUserProfile : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{B52D2235-2A66-4386-8B6E-51FB6FECC84D}";

        public ShowUserProfile()
            : base(CommandId, Resources.CommandShowUserProfileName, Resources.CommandShowUserProfileDescription, Resources.MainGroupName, Resources.SubBrowser)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.OpenBrowser(UrlType.AddFriendDialog, null);
        }
    }

    /// <summary>
    /// Opens the browser at the link of the pressed post, or of the active post, else at the
    /// active user's profile.
    /// </summary>
    internal class UrlSelector : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{D1E9C16F-0682-403E-AA8E-E8E477326E75}";

        public UrlSelector()
            : base(CommandId, Resources.CommandUrlSelectorName, Resources.CommandUrlSelectorDescription, Resources.MainGroupName, Resources.SubBrowser)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.PressedButton;
            Engine.PostItem post = button != null && button.ButtonType.ListIndex >= 0
                ? Document.GetPostForScroll(button.ButtonType.ListIndex, true)
                : Document.GetCurrentPost();

            if (post != null && (post.AttachmentType == "link" || post.AttachmentType == "video") && !string.IsNullOrEmpty(post.AttachmentValue))
            {
                Document.OpenBrowser(UrlType.CustomUrl, post.AttachmentValue);
            }
            else
            {
                Document.OpenBrowser(UrlType.AddFriendDialog, null);
            }
        }
    }

    /// <summary>
    /// Adds the active user as a friend, or removes them, on the browser's page.
    /// </summary>
    internal class AddRemoveFriend : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{954334F2-A6AD-4E25-A6AE-934B1044C5C5}";

        public AddRemoveFriend()
            : base(CommandId, Resources.CommandAddRemoveFriendName, Resources.CommandAddRemoveFriendDescription, Resources.MainGroupName, Resources.SubBrowser)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.ToggleFriend();
        }
    }

    /// <summary>
    /// Confirms or ignores the friend request highlighted in the browser.
    /// </summary>
    internal class ConfirmOrIgnoreRequest : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{0245586C-3F19-4742-8472-790B1284D43F}";
        private const string ConfirmProperty = "Confirm";

        public ConfirmOrIgnoreRequest()
            : base(CommandId, Resources.CommandConfirmOrIgnoreRequestName, Resources.CommandConfirmOrIgnoreRequestDescription, Resources.MainGroupName, Resources.SubBrowser)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.Browser.ConfirmOrIgnoreHighlightedRequest(GetPropertyValue(properties, ConfirmProperty, true));
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            using (var dialog = new RequestReplyForm(GetPropertyValue(properties, ConfirmProperty, true)))
            {
                dialog.DialogText = Name;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                properties.Clear();
                properties.Add(new PropertyClass(ConfirmProperty, (dialog.Reply == RequestReplyType.Confirm).ToString(CultureInfo.InvariantCulture)));
            }

            return true;
        }
    }

    /// <summary>
    /// Highlights the next friend request in the browser.
    /// </summary>
    internal class ScrollRequests : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{569CA98A-0C7B-4C28-8C35-F2EED296E41E}";

        public ScrollRequests()
            : base(CommandId, Resources.CommandScrollRequestsName, Resources.CommandScrollRequestsDescription, Resources.MainGroupName, Resources.SubBrowser)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.Browser.SelectRequest();
        }
    }

    /// <summary>
    /// Ticks the browser's "keep me logged in" box.
    /// </summary>
    internal class KeepMeLoggedIn : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{7A06712E-2C0B-479D-97CD-1A224433A6B1}";

        public KeepMeLoggedIn()
            : base(CommandId, Resources.CommandKeepMeLoggedInName, Resources.CommandKeepMeLoggedInDescription, Resources.MainGroupName, Resources.SubBrowser)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.Browser.ClickKeepMeLoggedInCheckbox();
        }
    }

    /// <summary>
    /// Presses the browser's log-in button.
    /// </summary>
    internal class Login : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{2A80E56F-1629-4BF6-916E-67C8802E4446}";

        public Login()
            : base(CommandId, Resources.CommandLoginName, Resources.CommandLoginDescription, Resources.MainGroupName, Resources.SubBrowser)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.Browser.ClickLoginButton();
        }
    }
}
