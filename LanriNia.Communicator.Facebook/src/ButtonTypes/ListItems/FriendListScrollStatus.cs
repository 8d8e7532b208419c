using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.ListItems {
	/// <summary>
	/// Displays the scroll status of the friend list
	/// </summary>
	internal class FriendListScrollStatus : FacebookButtonTypeBase {
		/// <summary>
		/// Fixed identifier for this button type; it is passed to the base constructor.
		/// </summary>
		public const string ButtonId = "{E9535C01-EC32-4331-936D-99076B7AF086}";

		public FriendListScrollStatus( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypeFriendListScrollStatusName, Resources.ButtonTypeFriendListScrollStatusDescription, Resources.MainGroupName, Resources.SubFriends ) {
			}

		#region functions - public

		/// <summary>
		/// Overrides the UpdateButton function
		/// </summary>
		/// <param name="buttonId">the current button ID</param>
		/// <param name="properties">a list of IProperty objects</param>
		public override void UpdateButton(Int32 buttonId, List<IProperty> properties) {
			DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID( buttonId );
			// Reads the scroll status stored under FriendListName's identifier, not this button's
			// own, so the status follows the name list.
			button.TextObject.Text = Document.GetListScrollStatus(FriendListName.ButtonId);
		}

		#endregion
	}
}
