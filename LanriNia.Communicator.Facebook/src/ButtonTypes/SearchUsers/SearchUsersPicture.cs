using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.ButtonTypes.SearchUsers
{
    /// <summary>
    /// Search Users Picture button type.
    /// </summary>
    internal class SearchUsersPicture : FacebookButtonTypeBase
    {
        /// <summary>
        /// ID of button type.
        /// </summary>
        public const string ButtonId = "{83D8D0E2-9812-4c94-B546-DEE6D6FE50CA}";

        /// <summary>
        /// Initializes a new instance of the SearchUsersPicture class.
        /// </summary>
        /// <param name="document">Instance of FacebookDocument.</param>
        public SearchUsersPicture(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeSearchUsersPictureName, Resources.ButtonTypeSearchUsersPictureDescription, Resources.MainGroupName, Resources.SubSearch)
        {
            // This is the shared default command for row presses.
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
            // The row index ties this picture to the name and background of the same row.
            int listIndex = button.ButtonType.ListIndex;

            FacebookUser user = Document.GetUserForScroll(SearchUsersPicture.ButtonId, listIndex);
            // Empty rows past the end of the results are hidden.
            if (user == null)
            {
                button.Visible = false;
                return;
            }

            button.Visible = true;
            button.PictureFileName = user.GetPicturePath();

            // A result without an ID still shows its picture but is not selectable.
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
