using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.SearchFriends
{
    /// <summary>
    /// Search Friends Picture button type.
    /// </summary>
    internal class SearchFriendsPicture : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{36296FD8-C9B5-4ca5-B279-522964E6B540}";

        /// <summary>
        /// Initializes a new instance of the SearchFriendsPicture class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public SearchFriendsPicture(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeSearchFriendsPictureName, Resources.ButtonTypeSearchFriendsPictureDescription, Resources.MainGroupName, Resources.SubSearch)
        {
            // This matches the other search-row buttons so the whole row acts as one target.
            DefaultCommands = new List<string> { "{C220B0AB-9E95-4e79-8D2D-E91036D87AB7}" };
            IsList = true;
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

            // A null user means the row is empty, and the picture is hidden along with it.
            FacebookUser user = Document.GetUserForScroll(SearchFriendsPicture.ButtonId, button.ButtonType.ListIndex);
            if (user == null)
            {
                button.Visible = false;
                return;
            }

            button.Visible = true;
            button.PictureFileName = user.GetPicturePath();
            // The picture is still shown for a result without an ID, but pressing it does nothing.
            Document.SetButtonSelectable(button, !string.IsNullOrEmpty(user.UserId));
        }
    }
}
