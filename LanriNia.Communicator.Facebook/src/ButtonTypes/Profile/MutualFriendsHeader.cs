using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Profile
{
    /// <summary>
    /// Mutual Friends Header button type.
    /// </summary>
    internal class MutualFriendsHeader : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{0E40F453-E840-45de-8A2E-EB0CDB8987E1}";

        /// <summary>
        /// Initializes a new instance of the MutualFriendsHeader class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public MutualFriendsHeader(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeMutualFriendsName, Resources.ButtonTypeMutualFriendsDescription, Resources.MainGroupName, Resources.SubProfile)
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
            // Every Facebook button reports that it is visible first, before any other update work
            // in this cycle.
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            // A header is never selectable, so scanning passes over it.
            Document.SetButtonSelectable(button, false);

            // On the user's own profile the list holds all friends; on another profile it holds
            // only the friends both users share, and the header text says which.
            if (Document.LoggedInUserIsActiveUser())
            {
                button.TextObject.Text = Resources.DisplayFriends;
            }
            else
            {
                button.TextObject.Text = Resources.DisplayMutualFriends;
            }
        }
    }
}
