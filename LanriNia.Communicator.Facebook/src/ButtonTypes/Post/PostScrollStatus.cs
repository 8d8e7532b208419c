/*
 * Gives the scroll status text of the wall post list.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Post
{
    class PostScrollStatus : FacebookButtonTypeBase
    {
        public const string ButtonId = "{020556FF-49FA-46d7-808D-65FFD72A0C45}";

        public PostScrollStatus(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypePostScrollStatusName, Resources.ButtonTypePostScrollStatusDescription, Resources.MainGroupName, Resources.SubWall)
        {
        }

        public override void UpdateButton(int buttonId, List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            // Looks up the status by PostTextItem.ButtonId, the id PostTextItem passes to
            // PlacePostContentOnButton, so the text follows that list and not this button.
            button.TextObject.Text = Document.GetListScrollStatus(PostTextItem.ButtonId);
        }
    }
}
