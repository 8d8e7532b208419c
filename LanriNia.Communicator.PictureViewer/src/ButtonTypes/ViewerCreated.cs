/*
 * Shows the created date of the picture currently in the viewer, in the short date format of the
 * current culture. The button is hidden when the viewer has no current picture. It refreshes on
 * the document's viewer-changed event rather than on item changes, and it works the same way as
 * ViewerAdded except that it reads the Created date.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using VSCommunicatorLib;
namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class ViewerCreated : PluginBase.PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{BF07F912-7B99-4c75-814A-3782561E44AE}";

        public ViewerCreated(PictureViewerDocument document)
            : base(
                ButtonTypeID,
                Resources.ButtonTypeViewerCreated,
                Resources.ButtonTypeViewerCreatedDescription,
                Resources.PluginName,
                Resources.PictureViewerSlideshowSubGroup

                )
        {
            Document = document;
            // Document must be assigned first, because the subscription is made through
            // base.Document.
            base.Document.OnViewerChanged += Document_OnViewerChanged;
        }

        void Document_OnViewerChanged(object sender, System.EventArgs e)
        {
            // Viewer changes that arrive before the plugin or its display document exists are
            // ignored.
            if (Plugin == null || Plugin.DisplayDocument == null) return;

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }


        public override void UpdateButton(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // The date follows the viewer's current picture, not the browser selection.
                Picture currentPicture = Document.PictureLibrary.Viewer.GetCurrent();

                if (currentPicture != null)
                {
                    button.Visible = true;


                    // An ellipsis is used only when wrapping is off and cutting is on.
                    button.TextObject.WordEllipsis = !button.TextObject.WrapText && button.TextObject.CutText;
                    button.TextObject.Text = currentPicture.Created.ToShortDateString();
                }
                else
                {
                    // With no current picture, the button is hidden rather than showing an empty
                    // date.
                    button.Visible = false;
                }
            }
        }
        public override void UpdateButtonSetupView(int buttonID, List<PluginBase.IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // Setup mode shows the fixed type name instead of a date.
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
    }
}
