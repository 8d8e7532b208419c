/*
 * Button-only command that looks up the post behind the pressed button. When that post has a photo
 * attachment, it passes the attachment value to FacebookDocument.SetCurrentAlbum.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.Commands
{
    class SetActiveAlbumFromPost : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{1D3393C6-BFDA-4dd4-B4EE-17C2B24C195C}";

        public SetActiveAlbumFromPost() :
            base(CommandId, Resources.CommandSetActiveAlbumFromPostName, Resources.CommandSetActiveAlbumFromPostDescription, Resources.MainGroupName, Resources.SubWall)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.PressedButton;
            if (button != null)
            {
                int listIndex = button.ButtonType.ListIndex;
                PostItem post = Document.GetPostForScroll(listIndex, false);
                // All three checks must pass. A missing post, another attachment type or an empty
                // attachment value leaves the current album unchanged.
                if (post != null
                    && post.AttachmentType == "photo"
                    && post.AttachmentValue != string.Empty)
                {
                    // SetActiveAlbum passes an integer index, while this call uses the string
                    // overload with the attachment value.
                    Document.SetCurrentAlbum(post.AttachmentValue);
                }
            }
        }
    }
}
