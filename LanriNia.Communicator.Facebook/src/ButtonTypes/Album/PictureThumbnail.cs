/*
 * Fills one slot of a scrolling list of thumbnails. Each button of this type carries a ListIndex,
 * and the document maps that index to the picture at the current scroll position. An update hides
 * slots that have no picture and chooses the picture path by whether the active page holds only
 * one button of this type. A slot can be selected only when its picture is no longer the "loading"
 * entry. The setup view labels each slot with its position, counted from 1.
 */
using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Album {
	/// <summary>
	/// Displays the picture thumbnail at the current scroll position
	/// </summary>
	internal class PictureThumbnail : FacebookButtonTypeBase {
		public const string ButtonId = "{BBE9A117-BA3B-4b2d-AB53-E0776A83A691}";

		public PictureThumbnail( FacebookDocument document )
			: base( document, ButtonId, Resources.ButtonTypePictureThumbnailName, Resources.ButtonTypePictureThumbnailDescription, Resources.MainGroupName, Resources.SubPictures ) {

			IsList = true;
			DefaultCommands = new List<string>{"{1B4F2AA3-3ABA-47d0-BDE0-5A7707455006}"};
			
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
			// The result is true only when the count is exactly 1, and false for 2 or more slots.
			// It is passed to GetPicturePath.
			Boolean inPictureMode = this.Plugin.DisplayDocument.Display.ActivePage.GetButtonCountByType( ButtonId ) == 1;
			AlbumPicture picture = Document.GetPictureForScroll(button.ButtonType.ListIndex);

			// The text is cleared on every update, including for slots that are then hidden, so no
			// label is left over the thumbnail.
			button.TextObject.Text = string.Empty;
			if (picture == null) {
				button.Visible = false;
				return;
			}

			button.PictureFileName = picture.GetPicturePath(inPictureMode);
			button.Visible = true;
			// An entry whose Pid is "loading" is shown but cannot be selected for as long as it
			// keeps that Pid.
			if (picture.Pid == "loading") {
				Document.SetButtonSelectable(button, false);
			}
			else {
				Document.SetButtonSelectable(button, true);
			}
		}

		public override void UpdateButtonSetupView(int buttonId, List<IProperty> properties) {
			DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
			if (button != null) {
				// ListIndex is zero-based, so the slot with index 0 is labelled with the type name
				// followed by " 1".
				button.FixedSetupViewText = Resources.ButtonTypePictureThumbnailName + " " + (button.ButtonType.ListIndex + 1);
				button.LockNormalText = true;
			}
		}

		#endregion
	}
}
