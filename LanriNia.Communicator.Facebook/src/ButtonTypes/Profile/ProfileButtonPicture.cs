using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Profile
{
    /// <summary>
    /// Profile Button Picture button type.
    /// </summary>
    internal class ProfileButtonPicture : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{1735B3F2-2E54-4b6d-91A0-3D86A4D3AB61}";

        /// <summary>
        /// Initializes a new instance of the ProfileButtonPicture class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public ProfileButtonPicture(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeProfileButtonPictureName, Resources.ButtonTypeProfileButtonPictureDescription, Resources.MainGroupName, Resources.SubProfile)
        {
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

            // This button always shows the logged-in user's picture, taken from the stored user
            // ID, not the profile currently on show.
            string file = GetLoggedInUserPicturePath();
            button.PictureFileName = file;
        }

        /// <summary>
        /// Gets the profile picture for the logged in user if it exists.
        /// </summary>
        /// <returns>
        /// Returns a string with the local file path to the users picture.
        /// </returns>
        private string GetLoggedInUserPicturePath()
        {
            string userId = Settings.Default.currentFacebookUserID;
            FacebookUser user = Document.GetUserFromId(userId);
            // An unknown or unset user ID gives an empty path, which clears the picture instead of
            // leaving the previous one.
            if (user == null)
            {
                return string.Empty;
            }

            return user.GetPicturePath();
        }
    }
}
