using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.SearchFriends
{
    /// <summary>
    /// Search Friends Name button type.
    /// </summary>
    internal class SearchFriendsName : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{5CB79337-E5F3-4fd1-A6F2-F86A09378581}";

        /// <summary>
        /// Initializes a new instance of the SearchFriendsName class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public SearchFriendsName(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeSearchFriendsNameName, Resources.ButtonTypeSearchFriendsNameDescription, Resources.MainGroupName, Resources.SubSearch)
        {
            // All friend search-row buttons share this one default command.
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{C220B0AB-9E95-4e79-8D2D-E91036D87AB7}");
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

            // Each part of a row asks for its own button ID and the same ListIndex;
            // GetUserForScroll must map them to the same person so that name, picture and
            // background line up.
            FacebookUser user = Document.GetUserForScroll(SearchFriendsName.ButtonId, button.ButtonType.ListIndex);
            if (user == null)
            {
                button.Visible = false;
                return;
            }

            button.Visible = true;
            button.TextObject.Text = user.Name;
            // Rows without a user ID show their text but cannot be selected.
            Document.SetButtonSelectable(button, !string.IsNullOrEmpty(user.UserId));
        }
    }
}
