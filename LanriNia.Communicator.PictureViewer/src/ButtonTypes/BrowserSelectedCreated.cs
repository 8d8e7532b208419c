using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    /// <summary>
    /// Button type showing the created date of the last item in the picture library's last selected
    /// items; it hides when that list is empty.
    /// </summary>
    public class BrowserSelectedCreated : PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{1E10B12F-F4EF-4e80-A4EA-51EC7D8DDE5C}";

        public BrowserSelectedCreated(PictureViewerDocument document)
            : base(ButtonTypeID, Properties.Resources.ButtonTypeBrowserSelectedCreated,
                                 Properties.Resources.ButtonTypeBrowserSelectedCreatedDescripion,
                                 Properties.Resources.PluginName,
                                 Properties.Resources.PictureBrowserSelectedPictureSubGroup)
        {
            Document = document;
            // Only item changes refresh this type; description edits do not affect the created
            // date.
            Document.OnItemsChange += new OnItemsChangeEventHandler(Document_OnItemsChange);
        }

        private void Document_OnItemsChange(object sender, EventArgs e)
        {
            // If we don't have a plugin, return.
            if (Plugin == null || Plugin.DisplayDocument == null)
            {
                return;
            }

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                var items = Document.PictureLibrary.LastSelectedItems;
                Item picture = null;

                if (items.Count > 0)
                {
                    // The last entry of the list is the one shown; an empty list leaves picture
                    // null and hides the button.
                    picture = items[items.Count - 1];
                }

                if (picture != null)
                {
                    button.Visible = true;

                    // Set the word ellipsis text attribute to make the ellipsis break on words instead of
                    // characters.
                    button.TextObject.WordEllipsis = (!button.TextObject.WrapText && button.TextObject.CutText);

                    // The cast assumes every entry in LastSelectedItems is a Picture.
                    // ToShortDateString follows the current culture's short date pattern.
                    button.TextObject.Text = ((Picture)picture).Created.ToShortDateString();
                    return;
                }

                button.Visible = false;
            }
        }

        /// <summary></b>Important:</b> Only update the button attempt of being too smart to save a few update calls might cause problems when buttons are initially instanced         
        /// on the inter-panel containers.
        /// </summary>
        /// <param name="buttonID">
        ///     The ID of the button that get's set up.
        /// </param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            
            if (button != null)
            {
                // The setup view always shows the type name, and locking the normal text keeps the
                // runtime date from overwriting it.
                button.FixedSetupViewText = Name;

                button.LockNormalText = true;
            }
        }
    }
}
