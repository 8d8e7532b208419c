/*
 * Offers a view-link or view-video action in one wall list slot, chosen by the post's attachment
 * type. UpdateButton fetches the post at the slot's ListIndex and asks SetButtonText for a label.
 * It shows and enables the button only when a label comes back; any other attachment type hides
 * it.
 */
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Post
{
    class PostBrowserActionAttachment : FacebookButtonTypeBase
    {
        public const string ButtonId = "{D9757A45-1503-4102-92DE-BC58886140E3}";

        public PostBrowserActionAttachment(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypePostBrowserActionAttachmentName, Resources.ButtonTypePostBrowserActionAttachmentDescription, Resources.MainGroupName, Resources.SubWall)
        {
            IsList = true;
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            var index = button.ButtonType.ListIndex;
            var post = Document.GetPostForScroll(index, false);

            // When there is no post at this index, the button is left as it was, neither hidden
            // nor shown.
            if (post != null)
            {
                var buttonText = SetButtonText(post);

                if (buttonText != null)
                {
                    ((VSCommunicatorLib.IDisplayButton)button).TextObject.Text = buttonText;
                    (button as VSCommunicatorLib.IDisplayObject).Visible = true;
                    Document.SetButtonSelectable(button, true);
                }
                else
                {
                    (button as VSCommunicatorLib.IDisplayObject).Visible = false;
                }
            }
        }

        /// <summary>
        /// Maps AttachmentType to a resource label: "link" gives DisplayViewLink and "video" gives
        /// DisplayViewVideo. Any other value, including null, gives null, which the caller treats
        /// as hide. The comparison is ordinal and case-sensitive, so "Video" gives null.
        /// </summary>
        private static string SetButtonText(PostItem post)
        {
            if (post == null)
            {
                return null;
            }

            var attachmentType = post.AttachmentType;
            if (attachmentType == "link")
            {
                return Resources.DisplayViewLink;
            }
            if (attachmentType == "video")
            {
                return Resources.DisplayViewVideo;
            }
            
            return null;
        }
    }
}
