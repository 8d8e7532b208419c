/*
 * Offers a view-album action in a wall list slot when that slot's post, fetched by ListIndex with
 * the second argument false, carries a photo attachment. Selecting it runs SetActiveAlbumFromPost
 * by default.
 */
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Post
{
    class PostPictureAttachment : FacebookButtonTypeBase
    {
        public const string ButtonId = "{3153552C-2617-40ba-8906-24DAF7EC618B}";  

        public PostPictureAttachment(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypePostPictureAttachmentName, Resources.ButtonTypePostPictureAttachmentDescription, Resources.MainGroupName, Resources.SubWall)
        {
            IsList = true;
            DefaultCommands = new System.Collections.Generic.List<string>(new string[] {Commands.SetActiveAlbumFromPost.CommandId});
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            var index = button.ButtonType.ListIndex;
            var post = Document.GetPostForScroll(index, false);

            // Only an AttachmentType of exactly "photo" labels, shows and enables the button. A
            // missing post or any other type hides it and leaves its selectable state as it was.
            if (post != null && post.AttachmentType == "photo")
            {
                ((VSCommunicatorLib.IDisplayButton)button).TextObject.Text = Resources.DisplayViewAlbum;
                (button as VSCommunicatorLib.IDisplayObject).Visible = true;
                Document.SetButtonSelectable(button, true);
            }
            else
            {
                (button as VSCommunicatorLib.IDisplayObject).Visible = false;
            }
        }
    }
}
