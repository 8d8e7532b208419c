using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Album {
	/// <summary>
	/// Displays the scroll status of the album thumbnails
	/// </summary>
	internal class AlbumThumbsScrollStatus : FacebookButtonTypeBase {
		/// <summary>
		/// Fixed identifier for this button type; it is passed to the base constructor.
		/// </summary>
		public const string ButtonId = "{453A5A3C-CE0D-48b5-B007-2DE12D0D5FA8}";

		public AlbumThumbsScrollStatus( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypeAlbumThumbnailStatusName, Resources.ButtonTypeAlbumThumbnailStatusDescription, Resources.MainGroupName, Resources.SubPictures ) {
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
			// Reads the scroll status stored under a separate list key rather than this button's
			// own identifier.
			button.TextObject.Text = Document.GetListScrollStatus("{6D4E38AA-D7FC-4a36-A1C0-9A0C3113E00B}");
		}

		#endregion
	}
}
