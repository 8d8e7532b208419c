/*
 * Shows the number of items in the picture library's last selection as the button text. Each item
 * change on the document refreshes every button of this type, and setup mode shows the type's name
 * instead.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using VSCommunicatorLib;
namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class SelectedCount : PluginBase.PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{2D2C725F-72DA-46b3-AED0-B30943D54F15}";

      public SelectedCount(PictureViewerDocument document)
            : base(
                ButtonTypeID,
                Resources.ButtonTypeSelectedPicturesCountName,
                Resources.ButtonTypeSelectedPicturesCountDescription,
                Resources.PluginName,
                Resources.PictureBrowserInfoSubGroup
                )
        {
            Document = document;
            // Document must be set first, because the subscription goes through base.Document.
            base.Document.OnItemsChange += Document_OnItemsChange;
        }

        void Document_OnItemsChange(object sender, System.EventArgs e)
        {
            // Changes that arrive before the plugin or its display document exists are ignored.
            if (Plugin == null || Plugin.DisplayDocument == null) return;

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }


        public override void UpdateButton(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // The count is written as plain digits, so 0 appears when nothing is selected;
                // unlike the other types, this button is never hidden.
                button.TextObject.Text = Document.PictureLibrary.LastSelectedItems.Count.ToString();
            }
        }
        public override void UpdateButtonSetupView(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {

                // The fixed name is locked so setup mode does not show a live count.
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
    }
}
