/*
 * Controls only the visibility of a background button in one slot of the scrolling wall list. It
 * sets no text or picture.
 */
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Post
{
    class PostBackgroundItem : FacebookButtonTypeBase
    {
        public const string ButtonId = "{86882FA2-3264-43E1-AB17-2F1C72B4143E}";


        public PostBackgroundItem(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypePostBackgroundItemName, Resources.ButtonTypePostBackgroundItemDescription, Resources.MainGroupName, Resources.SubWall)
        {
            IsList = true;
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            var index = button.ButtonType.ListIndex;
            var post = Document.GetPostForScroll(index, false);

            // The slot is hidden when GetPostForScroll returns no post for its ListIndex, or
            // returns one whose PostId is the literal "loading". Every other post makes it
            // visible.
            if ((post == null) ||
                (post.PostId == "loading"))
            {
                button.Visible = false;
                return;
            }

            button.Visible = true;
        }
    }
}
