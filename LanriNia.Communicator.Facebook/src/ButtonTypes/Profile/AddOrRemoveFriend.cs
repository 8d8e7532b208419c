using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Profile
{
    /// <summary>
    /// Add Or Remove Friend button type.
    /// </summary>
    internal class AddOrRemoveFriend : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{E2A20787-5093-4483-89C6-FE5E66699182}";

        /// <summary>
        /// Initializes a new instance of the AddOrRemoveFriend class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public AddOrRemoveFriend(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeAddOrRemoveFriendName, Resources.ButtonTypeAddOrRemoveFriendDescription, Resources.MainGroupName, Resources.SubProfile)
        {
            // Pressing this button runs the command with this ID by default; it is compared as a
            // string, so the text must match that command's ID exactly.
            DefaultCommands = new List<string> { "{26A3521E-4DC9-4b09-AC76-1BFC075971B2}" };
        }

        /// <summary>
        /// Called once per draw cycle to update the contents of the button.
        /// </summary>
        /// <param name="buttonId">A handle to the button as specified when the button was added to the plugin display.</param>
        /// <param name="properties">Collect
        ///     if applicable</param>
        public override void UpdateButton(int buttonId, List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);

            // Hidden when the profile on show is the logged-in user's own, or when no user ID is
            // stored in the settings, because there is nobody to add or remove.
            if (Document.LoggedInUserIsActiveUser() || string.IsNullOrEmpty(Settings.Default.currentFacebookUserID))
            {
                button.Visible = false;
                // Returning early keeps the friend check below from running when no profile is
                // selected.
                return;
            }

            button.Visible = true;
            // The label follows the friend state: existing friends are offered removal, anyone
            // else a friend request.
            if (Document.AreFriends(Document.GetCurrentUser().UserId))
            {
                button.TextObject.Text = Resources.DisplayRemoveFromFriends;
            }
            else
            {
                button.TextObject.Text = Resources.DisplaySendFriendRequest;
            }
        }
    }
}
