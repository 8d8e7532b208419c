/*
 * Renders a like or unlike toggle for the post in one wall list slot. The post at the slot's
 * ListIndex is fetched with the second argument true, unlike the text-only post buttons. A missing
 * post, or a post whose PostId is "loading", hides the button. Selecting it runs ToggleLikeStatus
 * by default.
 */
using System.Collections.Generic;
using System.Drawing;
using VSCommunicatorLib;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Post
{
    class PostLikeItem : FacebookButtonTypeBase
    {
        public const string ButtonId = "{0F20ECD3-A7B1-44be-9DA8-0BB107F00F3A}";  

        public PostLikeItem(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypePostLikeItemName, Resources.ButtonTypePostLikeItemDescription, Resources.MainGroupName, Resources.SubWall)
        {
            IsList = true;
            DefaultCommands = new List<string>(new string[] { Commands.ToggleLikeStatus.CommandId });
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
            // A liked post shows the unlike label on a green background; any other post shows the
            // like label on white. ColorTranslator.ToWin32 turns each Color into the Win32 integer
            // form assigned to BackgroundColor; for example, white becomes 0x00FFFFFF.
            if (post.UserLikes)
            {
                button.BackgroundColor = ColorTranslator.ToWin32(Color.FromArgb(73, 198, 10));
                button.TextObject.Text = Resources.DisplayUnlike;
            }
            else
            {
                button.BackgroundColor = ColorTranslator.ToWin32(Color.White);
                button.TextObject.Text = Resources.DisplayLike;
            }
        }
    }
}
