using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Post {
	/// <summary>
	/// Displays the picture of the user who wrote the active post
	/// </summary>
	internal class ActivePostUserPicture : FacebookButtonTypeBase {
		/// <summary>
		/// Fixed identifier for this button type; it is passed to the base constructor.
		/// </summary>
		public const string ButtonId = "{3D910234-8D77-4409-9897-98DBAED9ECA6}";

		public ActivePostUserPicture( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypeActivePostUserPictureName, Resources.ButtonTypeActivePostUserPictureDescription, Resources.MainGroupName, Resources.SubWall ) {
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
			String picturePath = GetActivePostPicturePath();
			button.PictureFileName = picturePath;
		}

		#endregion

		#region functions - private

		private string GetActivePostPicturePath() {
			PostItem post = Document.GetCurrentPost();
			// With no post the path is an empty string; with an unknown author it is null. Both
			// reach PictureFileName.
			if (post == null) {
				return String.Empty;
			}
			FacebookUser user = Document.GetUserFromId( post.UserId );
			return user == null ? null : user.GetPicturePath();
		}

		#endregion



	}
}
