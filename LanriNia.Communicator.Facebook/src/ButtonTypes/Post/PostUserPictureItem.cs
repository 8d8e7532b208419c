/*
 * Draws the picture of a post's author in one wall list slot. The post at the slot's ListIndex is
 * fetched with the second argument true. A missing post, or one whose PostId is "loading", hides
 * the slot. Otherwise the post's UserId is resolved to a user whose picture path is shown.
 */
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Post
{
    class PostUserPictureItem : FacebookButtonTypeBase
    {
        public const string ButtonId = "{00492911-A0C4-405d-97DC-CFB5F199FECE}";

        public PostUserPictureItem(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypePostUserPictureItemName, Resources.ButtonTypePostUserPictureItemDescription, Resources.MainGroupName, Resources.SubWall)
        {
            IsList = true;
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            var index = button.ButtonType.ListIndex;
            var post = Document.GetPostForScroll(index, true);

            if ((post == null) ||
                (post.PostId == "loading"))
            {
                button.Visible = false;
                return;
            }

            button.Visible = true;
            var facebookUser = Document.GetUserFromId(post.UserId);
            if (facebookUser != null)
            {
                button.PictureFileName = facebookUser.GetPicturePath();
                return;
            }
            // An unknown author sets the picture to null, so no earlier picture stays on the slot.
            button.PictureFileName = null;
        }
    }
}
