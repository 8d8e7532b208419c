using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Album {
	/// <summary>
	/// Displays the scroll status of the picture thumbnails
	/// </summary>
	internal class PictureThumbsScrollStatus : FacebookButtonTypeBase {
		/// <summary>
		/// Fixed identifier for this button type; it is passed to the base constructor.
		/// </summary>
		public const string ButtonId = "{22DE1BA3-A558-41b0-A439-40FA6801E4F0}";

		public PictureThumbsScrollStatus( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypePictureThumbnailStatusName, Resources.ButtonTypePictureThumbnailStatusDescription, Resources.MainGroupName, Resources.SubPictures ) {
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
			// Reads the scroll status stored under PictureThumbnail's identifier, so it follows
			// the thumbnail list.
			button.TextObject.Text = Document.GetListScrollStatus(PictureThumbnail.ButtonId);
		}

		#endregion
	}
}
