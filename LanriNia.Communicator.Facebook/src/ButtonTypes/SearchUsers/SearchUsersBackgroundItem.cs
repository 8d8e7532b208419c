using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.SearchUsers
{
    /// <summary>
    /// Search Users Background Item button type.
    /// </summary>
    internal class SearchUsersBackgroundItem : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{00D57F04-B37C-4D28-9FC7-D8147C91F246}";

        /// <summary>
        /// Initializes a new instance of the SearchUsersBackgroundItem class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public SearchUsersBackgroundItem(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeSearchUsersBackgroundItemName, Resources.ButtonTypeSearchUsersBackgroundItemDescription, Resources.MainGroupName, Resources.SubSearch)
        {
            // This is a list button, so one copy exists per row, each with its own ListIndex.
            IsList = true;
            // Every users-search row part shares this one default command.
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
            // The row index is fixed by this copy's place in the list.
            int listIndex = button.ButtonType.ListIndex;

            // Null when the scroll has moved past the end of the results, and the row is hidden.
            FacebookUser user = Document.GetUserForScroll(SearchUsersBackgroundItem.ButtonId, listIndex);
            if (user == null)
            {
                button.Visible = false;
                return;
            }

            button.Visible = true;
            // A result without an ID cannot be acted on, so it stays visible but is not
            // selectable.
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
