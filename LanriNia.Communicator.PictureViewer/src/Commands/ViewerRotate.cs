/*
 * Defines a plugin command that rotates the viewer's current picture left or right, keeping the
 * direction as an integer property named RotDir that the dialog writes and that Execute and
 * GetDetails read back.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using LanriNia.Communicator.PictureViewer.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class ViewerRotate : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{7C3B722D-5183-4718-926C-DC93F1E6BF81}";

        public const string RotationDirectionProperty = "RotDir";

        public ViewerRotate() :
            base(CommandID, Resources.CommandViewerRotateName,
            Resources.CommandViewerRotateDescription, 
            Resources.PluginName, 
            Resources.PictureViewerSlideshowSubGroup)
        {
            HasDialog = true;
        }

        /// <summary>
        /// With no current picture nothing is rotated, but the buttons registered under the fixed
        /// type ID below are still updated.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            Picture current = Document.PictureLibrary.Viewer.GetCurrent();
            if (current != null)
            {
                current.Rotate(GetROtationDIrection(properties), Plugin.DisplayDocument);
            }
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(
                "{98A40DE4-F4B7-41e8-B24E-E8A405C3258B}");
        }

        /// <summary>
        /// Any direction other than left or right yields the literal text "error".
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            RotationDirection direction = GetROtationDIrection(properties);
            switch (direction)
            {
                case RotationDirection.left:
                    return Resources.LeftRotation;
                case RotationDirection.right:
                    return Resources.RightRotation;
                default:
                    return "error";
            }
        }

        /// <summary>
        /// The dialog opens preset to the stored direction. On OK the whole property list is
        /// replaced by one RotDir entry holding the enum's integer value as text, and true reports
        /// that the change was accepted; on cancel the properties stay as they were.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            Rotation rotation = new Rotation(Name, GetROtationDIrection(properties));
            if (rotation.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                properties.Add(new PropertyClass(RotationDirectionProperty, ((int)rotation.SelectedRotationDirection).ToString()));
                return true;
            }
            return false;
        }

        /// <summary>
        /// ShowDialog stores the direction as the enum's integer value, which is cast back to
        /// RotationDirection here.
        /// </summary>
        private RotationDirection GetROtationDIrection(List<IProperty> properties)
        {
            // When the property is missing, RotationDirection.right is used as the
            // default.
            return (RotationDirection)GetPropertyValue(properties, RotationDirectionProperty, (int)RotationDirection.right);
        }
    }
}
