/*
 * Shows the document's current picture on a button. Each update tells the document that a button
 * is visible, finds the display button by its ID, and sets the button's picture file from the
 * current picture. GetPicturePath is always called with true here; PictureThumbnail passes true
 * only when the active page holds a single thumbnail button.
 */
using System;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Facebook.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Album {
    /// <summary>
    /// Displays the current picture
    /// </summary>
    internal class Picture : FacebookButtonTypeBase {
        public const string ButtonId = "{6DD67B48-46AA-48b8-9A30-2286E14DEF05}";

        public Picture( FacebookDocument document )
            : base( document, ButtonId, Resources.ButtonTypePictureName, Resources.ButtonTypePictureDescription, Resources.MainGroupName, Resources.SubPictures ) {
        }

        #region functions - public

        /// <summary>
        /// Overrides the UpdateButton function
        /// </summary>
        /// <param name="buttonId">the current button ID</param>
        /// <param name="properties">a list of IProperty objects</param>
        public override void UpdateButton( Int32 buttonId, List<IProperty> properties ) {
            Document.FacebookButtonVisibleNotify();

            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID( buttonId );
            AlbumPicture picture = Document.GetCurrentPicture();

            // When there is no current picture, the file name is set to null, so the button shows
            // no picture instead of keeping its previous one.
            button.PictureFileName = picture == null ? null : picture.GetPicturePath( true );
        }

        #endregion
    }
}
