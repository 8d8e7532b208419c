using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Profile
{
    /// <summary>
    /// Profile Name button type.
    /// </summary>
    internal class ProfileName : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{B9CD74E5-F09D-4c33-A1A6-3C35243A9397}";

        /// <summary>
        /// Initializes a new instance of the ProfileName class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public ProfileName(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeProfileNameName, Resources.ButtonTypeProfileNameDescription, Resources.MainGroupName, Resources.SubProfile)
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

            // Name and status are joined with one space; when both are missing only that single
            // space is left.
            string name = GetCurrentUserNameAndStatus();
            button.TextObject.WordEllipsis = true;
            button.TextObject.Text = name;
        }

        /// <summary>
        /// Gets the profile name and status for the current user.
        /// </summary>
        /// <returns>
        /// Returns a string with the name and current status
        /// for the user.
        /// </returns>
        private string GetCurrentUserNameAndStatus()
        {
            FacebookUser user = Document.GetCurrentUser();
            if (user != null)
            {
                // For example, name "Ann" and status "is out" give "Ann is out"; an empty status
                // leaves a trailing space.
                return string.Format("{0} {1}", user.Name, user.Status);
            }

            return string.Empty;
        }
    }
}
