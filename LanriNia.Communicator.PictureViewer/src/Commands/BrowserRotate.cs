using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    /// <summary>
    /// A command which rotates picture(s).
    /// </summary>
    public class BrowserRotate : PluginCommandClass<PictureViewerDocument>  // Needs to be public
    {
        /// <summary>
        /// The ID of this command.
        /// </summary>
        public const string CommandID = "{8BA04309-4FB0-48ba-812A-9A46B19C79EC}";

        /// <summary>
        /// Stored as the integer value of RotationDirection.
        /// </summary>
        public const string RotationDirectionProperty = "RotDir";

        #region Constructors

        public BrowserRotate()  // Needs to be public
            : base(CommandID, Properties.Resources.CommandBrowserRotateName, Properties.Resources.CommandBrowserRotateDescription, Properties.Resources.PluginName, Properties.Resources.PictureBrowserSelectedPicturesSubGroup) // Needs the proper ID, name, description, plugin name and subGroup name
        {
            HasDialog = true;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Rotates the picture canvas, thumbnail, and writes the changes to the file (if writing is enabled).
        /// </summary>
        /// <param name="properties">A list of the properties for this command</param>
        public override void Execute(List<IProperty> properties)  // Needs to be public
        {
            List<Item> items = Document.PictureLibrary.LastSelectedItems;

            // Skips the change event when nothing is selected.
            if (items.Count > 0)
            {
                foreach (Picture p in items)
                {
                    p.Rotate(GetROtationDIrection(properties),Plugin.DisplayDocument);
                }
                // One change event after all rotations so thumbnails redraw once.
                Document.FireOnItemsChange(false);
            }
        }

        /// <summary>
        /// Gets a text with the parameters of the command
        /// </summary>
        /// <param name="properties">A list of the properties for this command</param>
        /// <returns>A text with the parameters of the command.</returns>
        public override string GetDetails(List<IProperty> properties)  // Needs to be public
        {
            RotationDirection rd = GetROtationDIrection(properties);
            switch (rd)
            {
                case RotationDirection.left:
                    return Properties.Resources.LeftRotation;
                case RotationDirection.right:
                    return Properties.Resources.RightRotation;
            }
            // Reached only for a stored value that is neither left nor right.
            return "error";


        }

        /// <summary>
        /// Shows a dialog to configure the parameters of the command
        /// </summary>
        /// <param name="properties">A list of the properties for this command</param>
        /// <returns>False if the action was canceled</returns>
        public override bool ShowDialog(List<IProperty> properties)  // Needs to be public
        {
            Rotation dialog = new Rotation(Name, GetROtationDIrection(properties));
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                // Saves the direction as its integer text so GetROtationDIrection can read it
                // back.
                properties.Add(new PropertyClass(RotationDirectionProperty, ((int)dialog.SelectedRotationDirection).ToString()));
                return true;
            }
            return false;
        }


        private RotationDirection GetROtationDIrection(List<IProperty> properties)
        { 
            // Defaults to RotationDirection.right when the property is missing.
            return (RotationDirection)GetPropertyValue(properties, RotationDirectionProperty, (int)RotationDirection.right); 
        }
        #endregion Methods
    }
}
