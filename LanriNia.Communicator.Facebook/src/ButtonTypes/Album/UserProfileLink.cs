/*
 * Shows the name of the current album's owner on a button through a resource format string.
 * UpdateButton first signals the document that a button is visible, then resolves the owner
 * through GetAlbumOwner and writes the formatted text.
 */
using System;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Album
{
    class UserProfileLink : FacebookButtonTypeBase
    {
        public const string ButtonId = "{BCADC61D-4611-4957-AC39-F4594DFBFE7E}";

        public UserProfileLink(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeUserProfileLinkName, Resources.ButtonTypeUserProfileLinkDescription, Resources.MainGroupName, Resources.SubPictures)
        {
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();

            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            string albumOwner = GetAlbumOwner();

            button.TextObject.Text = String.Format(Resources.DisplayUserProfileLinkFormatString, albumOwner);
        }

        /// <summary>
        /// Looks up the owner by the album's Owner id. An unknown owner gives an empty string, so
        /// the button shows the format string with an empty name.
        /// </summary>
        private String GetAlbumOwner()
        {
            var album = Document.GetCurrentAlbum();
            LanriNia.Communicator.Facebook.Engine.FacebookUser user = Document.GetUserFromId(album.Owner);

            return user != null ? user.Name : string.Empty;
        }
    }
}
