using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.ListItems {
	/// <summary>
	/// Displays the picture of the friend at the current scroll position
	/// </summary>
	internal class FriendListPicture : FacebookButtonTypeBase {
		/// <summary>
		/// Fixed identifier for this button type. It is also the list key for the scroll lookup
		/// below.
		/// </summary>
		public const string ButtonId = "{82E5DF25-C29D-475b-905B-674E2316B6B3}";

		public FriendListPicture( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypeFriendListPictureName, Resources.ButtonTypeFriendListPictureDescription, Resources.MainGroupName, Resources.SubFriends ) {
			
            DefaultCommands = new List<string>();
			DefaultCommands.Add("{C220B0AB-9E95-4e79-8D2D-E91036D87AB7}");
			// Marks this as a list button, so each copy has its own ListIndex.
			IsList = true;
			}

		#region functions - public

		/// <summary>
		/// Overrides the UpdateButton function
		/// </summary>
		/// <param name="buttonId">the current button ID</param>
		/// <param name="properties">a list of IProperty objects</param>
		public override void UpdateButton(Int32 buttonId, List<IProperty> properties) {

			DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID( buttonId );
			// Null means this slot is past the end of the list.
			FacebookUser user = Document.GetUserForScroll( ButtonId, button.ButtonType.ListIndex );

			if ( user == null) {
				button.Visible = false;
				return;
			}
			button.Visible = true;
			// The picture comes from the friend's own record.
			button.PictureFileName = user.GetPicturePath();

			// Entries without a user ID cannot be selected.
			Document.SetButtonSelectable(button, ! string.IsNullOrEmpty(user.UserId));
		}

		#endregion
	}
}
