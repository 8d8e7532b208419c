using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Profile
{
    /// <summary>
    /// Profile Info button type.
    /// </summary>
    internal class ProfileInfo : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{5422F4C1-D979-4b72-ACFA-D58B3B26A6F6}";

        /// <summary>
        /// Initializes a new instance of the ProfileInfo class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public ProfileInfo(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeProfileUserInfoName, Resources.ButtonTypeProfileUserInfoDescription, Resources.MainGroupName, Resources.SubProfile)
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

            // The text is set before the offset so that both come from the same cycle.
            string profileInfo = GetCurrentUserProfileInfo();
            button.TextObject.Text = profileInfo;

            // This will cause the text to scroll up a few pixels after the button has scrolled half way up.
            // This allows the text to be seen a bit longer on the way to the next button.
            button.TextObject.OffsetY = (int)(-0.1 * button.Height * Document.GetSingleButtonScrollPosition(ButtonId));
        }

        /// <summary>
        /// Gets the profile information for the current user.
        /// </summary>
        /// <returns>
        /// Returns a string with the profile information of the user.
        /// </returns>
        private string GetCurrentUserProfileInfo()
        {
            FacebookUser user = Document.GetCurrentUser();
            if (user == null)
            {
                // An empty string clears the text left over from a user shown earlier.
                return string.Empty;
            }

            return user.Info;
        }
    }
}
