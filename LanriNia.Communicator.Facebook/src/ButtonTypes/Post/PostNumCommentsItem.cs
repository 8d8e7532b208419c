/*
 * Gives the comment count of the post in one wall list slot. The slot is hidden when there is no
 * post or the post's PostId is "loading".
 */
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Post
{
    class PostNumCommentsItem : FacebookButtonTypeBase
    {
        public const string ButtonId = "{AB31A2CB-F6E2-4405-9289-E42402AC2A2C}";

        public PostNumCommentsItem(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypePostNumCommentsItemName, Resources.ButtonTypePostNumCommentsItemDescription, Resources.MainGroupName, Resources.SubWall)
        {
            IsList = true;
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            var index = button.ButtonType.ListIndex;
            var post = Document.GetPostForScroll(index, false);

            if ((post == null) ||
                (post.PostId == "loading"))
            {
                button.Visible = false;
                return;
            }

            button.Visible = true;
            // The count goes through the DisplayNumComments format string using the current
            // culture; for example, NumComments 4 fills its first placeholder with "4".
            button.TextObject.Text = string.Format(Resources.DisplayNumComments, post.NumComments);
        }
    }
}
