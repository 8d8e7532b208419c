using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.SearchFriends
{
    /// <summary>
    /// Search Friends Scroll Status button type.
    /// </summary>
    internal class SearchFriendsScrollStatus : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{D6F0A368-1C00-4bb9-B6B3-90BC2842CA7E}";

        /// <summary>
        /// Initializes a new instance of the SearchFriendsScrollStatus class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public SearchFriendsScrollStatus(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeSearchFriendsScrollStatusName, Resources.ButtonTypeSearchFriendsScrollStatusDescription, Resources.MainGroupName, Resources.SubSearch)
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

            button.TextObject.Text = Document.GetListScrollStatus(SearchFriendsName.ButtonId);
        }
    }
}
