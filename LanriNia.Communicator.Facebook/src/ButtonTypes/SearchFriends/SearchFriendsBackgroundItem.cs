using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.SearchFriends
{
    /// <summary>
    /// Search Friends Background Item button type.
    /// </summary>
    internal class SearchFriendsBackgroundItem : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{1BD5ACD3-D83C-46EE-B06C-7BBB87B973AC}";

        /// <summary>
        /// Initializes a new instance of the SearchFriendsBackgroundItem class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public SearchFriendsBackgroundItem(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeSearchFriendsBackgroundItemName, Resources.ButtonTypeSearchFriendsBackgroundItemDescription, Resources.MainGroupName, Resources.SubSearch)
        {
            // A list button is repeated once per visible row, and each copy gets its own
            // ListIndex.
            IsList = true;
            // This is the same default command as the other search-result buttons, so pressing any
            // part of a row does the same thing.
            DefaultCommands = new List<string> { "{C220B0AB-9E95-4e79-8D2D-E91036D87AB7}" };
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

            // Returns null when this row lies beyond the end of the results for the current scroll
            // position.
            FacebookUser user = Document.GetUserForScroll(SearchFriendsBackgroundItem.ButtonId, button.ButtonType.ListIndex);
            if (user == null)
            {
                button.Visible = false;
                return;
            }

            button.Visible = true;
            // A result without a user ID stays visible but cannot be selected, so there is nothing
            // to act on.
            Document.SetButtonSelectable(button, !string.IsNullOrEmpty(user.UserId));
        }
    }
}
