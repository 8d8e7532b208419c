/*
 * Shows the title of the most recently selected browser item as the button text, and hides the
 * button when nothing is selected. The constructor subscribes to the document's item-change event,
 * and each change asks the host's button type handler to refresh every button of this type, which
 * leads to UpdateButton being called for each one. In setup mode, UpdateButtonSetupView shows the
 * type's name instead and locks it.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using VSCommunicatorLib;
namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class BrowserSelectedFileName : PluginBase.PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{589F0126-77E1-4df1-B2E9-FB523DBF3ACE}";

        public BrowserSelectedFileName(PictureViewerDocument document)
            : base(
                ButtonTypeID,
                Resources.ButtonTypeBrowserSelectedFileName,
                Resources.ButtonTypeBrowserSelectedFileNameDescripion,
                Resources.PluginName,
                Resources.PictureBrowserSelectedPictureSubGroup
                )
        {
            Document = document;
            // Document must be assigned on the line above, because the subscription is made
            // through base.Document.
            base.Document.OnItemsChange += Document_OnItemsChange;
        }

        void Document_OnItemsChange(object sender, System.EventArgs e)
        {
            // Item changes can arrive before the plugin or its display document exists, and then
            // there is no host to ask for a refresh.
            if (Plugin == null || Plugin.DisplayDocument == null) return;

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }
        public override void UpdateButton(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                List<Item> itemsList = Document.PictureLibrary.LastSelectedItems;
                Item item = null;
                if (itemsList.Count > 0)
                {
                    // The last entry of LastSelectedItems is treated as the newest selection, so
                    // with three selected items the one at index 2 is shown.
                    item = itemsList[itemsList.Count - 1];
                }
                if (item != null)
                {
                    button.Visible = true;
                    // An ellipsis is used only when wrapping is off and cutting is on.
                    button.TextObject.WordEllipsis = !button.TextObject.WrapText && button.TextObject.CutText;
                    button.TextObject.Text = item.Title;
                }
                else
                {
                    button.Visible = false;
                }
            }
        }
        public override void UpdateButtonSetupView(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
    }
}
