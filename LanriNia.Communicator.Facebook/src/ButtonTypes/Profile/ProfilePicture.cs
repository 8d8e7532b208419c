using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Profile
{
    /// <summary>
    /// Profile Picture button type.
    /// </summary>
    internal class ProfilePicture : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{097E8A74-6EEC-4c51-ADAE-4D52BD92D457}";

        /// <summary>
        /// Initializes a new instance of the ProfilePicture class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public ProfilePicture(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeProfilePictureName, Resources.ButtonTypeProfilePictureDescription, Resources.MainGroupName, Resources.SubProfile)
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

            // Unlike ProfileButtonPicture, this shows the profile currently on show, which may be
            // another user's.
            string picturePath = GetProfilePicturePath();
            button.PictureFileName = picturePath;
        }

        /// <summary>
        /// Gets the local picture path for the current users picture.
        /// </summary>
        /// <returns>
        /// Returns a string with the local file path to the users picture.
        /// </returns>
        private string GetProfilePicturePath()
        {
            FacebookUser user = Document.GetCurrentUser();
            // With no current user the path is empty and the picture is cleared.
            if (user == null)
            {
                return string.Empty;
            }

            return user.GetPicturePath();
        }
    }
}
