/*
 * Fills the post content for one wall list slot.
 */
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Post
{
    class PostTextItem : FacebookButtonTypeBase
    {
        public const string ButtonId = "{A9C348D0-2848-4c50-8DF2-A4619810C985}";

        public PostTextItem(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypePostTextItemName, Resources.ButtonTypePostTextItemDescription, Resources.MainGroupName, Resources.SubWall)
        {
            IsList = true;
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            // The document does the placement, given the button and this type's ButtonId.
            // PostScrollStatus reads its status under the same id.
            Document.PlacePostContentOnButton(button, ButtonId);
        }
    }
}
