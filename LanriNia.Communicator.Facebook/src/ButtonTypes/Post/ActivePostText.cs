using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Post {
	/// <summary>
	/// Displays the content of the active post
	/// </summary>
	internal class ActivePostText : FacebookButtonTypeBase {
		/// <summary>
		/// Fixed identifier for this button type. It is also the key for the post's scroll position
		/// below.
		/// </summary>
		public const string ButtonId = "{81CE9D3C-B573-4446-A673-7D46869FB4F8}";

		public ActivePostText( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypeActivePostTextName, Resources.ButtonTypeActivePostTextDescription, Resources.MainGroupName, Resources.SubWall ) {
			}

		#region functions - plugin api - overridden

		/// <summary>
		/// Overrides the UpdateButton function
		/// </summary>
		/// <param name="buttonID">the current button ID</param>
		/// <param name="properties">a list of IProperty objects</param>
		public override void UpdateButton(Int32 buttonID, List<IProperty> properties) {
			Document.FacebookButtonVisibleNotify();
			
			DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID( buttonID );

			// Places the post content first; the vertical offset is applied afterwards.
			Document.PlacePostContentOnButton( button, ButtonId );

			// Each scroll step moves the text up by a tenth of the button height. For example,
			// height 200 at position 3 gives an OffsetY of -60.
			button.TextObject.OffsetY = ( int ) ( -0.1 * button.Height * Document.GetSingleButtonScrollPosition( ButtonId ) );

		}
		#endregion
	}
}
