using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.FriendList {
	/// <summary>
	/// Background item of the friend at the current scroll position
	/// </summary>
	internal class FriendListBackgroundItem : FacebookButtonTypeBase {
		/// <summary>
		/// Fixed identifier for this button type. The scroll lookup below also uses it as the list
		/// key.
		/// </summary>
		public const string ButtonId = "{831958F5-1B73-437D-B85F-AF43B458B056}";

		public FriendListBackgroundItem( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypeFriendListBackgroundItemName, Resources.ButtonTypeFriendListBackgroundItemDescription, Resources.MainGroupName, Resources.SubFriends ) {
			// Marks this as a list button, so each placed copy has its own ListIndex.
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
			Document.FacebookButtonVisibleNotify();

			DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID( buttonId );
			// The ListIndex of this copy picks the friend at the current scroll offset; null means
			// the list has no entry in that slot.
			FacebookUser user = Document.GetUserForScroll( ButtonId, button.ButtonType.ListIndex );

			// Hide slots past the end of the list rather than show stale data.
			if ( user == null) {
				button.Visible = false;
				return;
			}
			button.Visible = true;
			// Entries without a user ID are shown but cannot be selected.
			Document.SetButtonSelectable(button, ! string.IsNullOrEmpty(user.UserId));
		}

		#endregion
	}
}
