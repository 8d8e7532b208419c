using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.SearchUsers
{
    /// <summary>
    /// Search Users Scroll Status button type.
    /// </summary>
    internal class SearchUsersScrollStatus : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{58F684CA-4920-4007-A307-A9905181CF2F}";

        /// <summary>
        /// Initializes a new instance of the SearchUsersScrollStatus class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public SearchUsersScrollStatus(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeSearchUsersScrollStatusName, Resources.ButtonTypeSearchUsersScrollStatusDescription, Resources.MainGroupName, Resources.SubSearch)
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

            button.TextObject.Text = Document.GetListScrollStatus(SearchUsersName.ButtonId);
        }
    }
}
