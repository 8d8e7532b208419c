/*
 * Shows how many friend requests the document holds. The length of the list returned by
 * GetFriendRequests is appended to the label after a colon. A count of zero shows the label on its
 * own. The constructor attaches one default command to the button type.
 */
using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Notifications {
	/// <summary>
	/// Displays the number of pending friend requests
	/// </summary>
	internal class NumberOfFriendRequests : FacebookButtonTypeBase {
		public const string ButtonId = "{9566ECD5-C9A3-4729-8BAD-A63B53F88BC1}";

		public NumberOfFriendRequests( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypeNumberOfFriendRequestsName, Resources.ButtonTypeNumberOfFriendRequestsDescription, Resources.MainGroupName, Resources.SubNotifications ) {
			DefaultCommands = new List<string> { "{26A3521E-4DC9-4b09-AC76-1BFC075971B2}" };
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
			Int32 numRequests = GetNumberOfFriendRequests();
			// For example, with 3 requests the text is the label followed by ": 3", and with 0
			// requests it is only the label, so a zero is never displayed.
			button.TextObject.Text = numRequests != 0 ? Resources.DisplayNumFriendRequests + ": " + numRequests : Resources.DisplayNumFriendRequests;

			}

		#endregion

		#region functions - private

		private Int32 GetNumberOfFriendRequests() {
			List<String> friendRequests = Document.GetFriendRequests();
			// The number is the list's length, so every entry counts once, duplicates included.
			return friendRequests.Count;
		}

		#endregion
	}
}
