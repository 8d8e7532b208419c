using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.SearchUsers
{
    /// <summary>
    /// Search Users Name button type.
    /// </summary>
    internal class SearchUsersName : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{C7505826-A40F-49df-A2CB-2DA077D38708}";

        /// <summary>
        /// Initializes a new instance of the SearchUsersName class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public SearchUsersName(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeSearchUsersNameName, Resources.ButtonTypeSearchUsersNameDescription, Resources.MainGroupName, Resources.SubSearch)
        {
            // This is the same default command as the other row parts.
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
            int listIndex = button.ButtonType.ListIndex;

            // Looks up the person for this row and scroll position; null hides the row.
            FacebookUser user = Document.GetUserForScroll(SearchUsersName.ButtonId, listIndex);
            if (user == null)
            {
                button.Visible = false;
                return;
            }

            button.Visible = true;
            button.TextObject.Text = user != null ? user.Name : string.Empty;
            // Selectability depends only on whether the result carries a user ID.
            if (string.IsNullOrEmpty(user.UserId))
            {
                Document.SetButtonSelectable(button, false);
            }
            else
            {
                Document.SetButtonSelectable(button, true);
            }
        }
    }
}
