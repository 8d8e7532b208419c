using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    /// <summary>
    /// A button type which draws the current picture in the viewer.
    /// </summary>
    public class ViewerDisplay : PluginButtonTypeClass<PictureViewerDocument>  // Needs to be public
    {
        /// <summary>
        /// The ID of this button type.
        /// </summary>
        public const string ButtonTypeID = "{98A40DE4-F4B7-41e8-B24E-E8A405C3258B}";

        #region Constructors

        public ViewerDisplay(PictureViewerDocument document)  // Needs to be public
            : base(ButtonTypeID, Properties.Resources.ButtonTypePictureViewerName, Properties.Resources.ButtonTypePictureViewerDescription, Properties.Resources.PluginName, Properties.Resources.PictureViewerSlideshowSubGroup) // Needs the proper ID, name description, and subgroup
        {
            Document = document;

            // Only redraws on viewer changes, not on item list changes.
            Document.OnViewerChanged += new OnViewerChangedEventHandler(Document_OnViewerChanged);
        }

        #endregion Constructors

        #region Methods

        private void Document_OnViewerChanged(object sender, EventArgs e)
        {
            if (Plugin == null || Plugin.DisplayDocument == null)
            {
                return;
            }

            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        /// <summary>
        /// Updates the button with the rendered picture.
        /// </summary>
        /// <param name="buttonID">ID of the button to be updated.</param>
        /// <param name="properties">A list of the properties for this button.</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties) // Needs to be public
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // With no current picture the button is hidden rather than left showing the
                // previous picture.
                Picture picture = Document.PictureLibrary.Viewer.GetCurrent();
                if (picture != null)
                {
                    button.Visible = true;
                    // Draws the picture at large size into this button's area.
                    picture.Graphic.Draw(Plugin.DisplayDocument, button, false, DrawingType.AsBigPicture);
                }
                else
                {
                    button.Visible = false;
                }
            }
        }

        /// <summary>
        /// Updates the button in setup view.
        /// </summary>
        /// <param name="buttonID">ID of the button to be updated.</param>
        /// <param name="properties">A list of the properties for this button.</param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties) // Needs to be public
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
        #endregion Methods
    }
}
