/*
 * Fills one slot of the scrolling friend list with a name. The button's ListIndex and this type's
 * ID are passed to the document, which returns the user for that slot. Positions with no user hide
 * the button. Entries without a user ID are shown but cannot be selected. The friend list scroll
 * status button also reads its status under this type's ID.
 */
using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;
// ReSharper disable InconsistentNaming

namespace LanriNia.Communicator.Facebook.ButtonTypes.ListItems {
    /// <summary>
    /// Displays the name of the friend at the current scroll position
    /// </summary>
    internal class FriendListName : FacebookButtonTypeBase {
        public const string ButtonId = "{4CB001E9-5B85-44a0-88EA-C77EF71ACCC6}";

        public FriendListName( FacebookDocument document )
            : base( document, ButtonId, Resources.ButtonTypeFriendListNameName, Resources.ButtonTypeFriendListNameDescription, Resources.MainGroupName, Resources.SubFriends ) {
            
            IsList = true;

            DefaultCommands = new List<string> {"{C220B0AB-9E95-4e79-8D2D-E91036D87AB7}"};
            }

        #region functions - public

        /// <summary>
        /// Overrides the UpdateButton function
        /// </summary>
        /// <param name="buttonId">the current button ID</param>
        /// <param name="properties">a list of IProperty objects</param>
        public override void UpdateButton(Int32 buttonId, List<IProperty> properties) {


            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID( buttonId );
            // The document chooses the entry from this type's ID together with the slot's
            // ListIndex, so each placed slot can show a different user.
            FacebookUser user = Document.GetUserForScroll( ButtonId, button.ButtonType.ListIndex );

            if ( user == null) {
                button.Visible = false;
                return;
            }
            button.Visible = true;
            button.TextObject.Text = user.Name;

            // A user with a null or empty UserId is still named on the button but cannot be
            // selected.
            if (string.IsNullOrEmpty(user.UserId)) {
                Document.SetButtonSelectable(button, false);
            } else {
                Document.SetButtonSelectable(button, true);
            }
        }

        #endregion
    }
}
