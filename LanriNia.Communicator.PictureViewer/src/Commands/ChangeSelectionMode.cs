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
    /// A command that switches the browser between single and multiple selection.
    /// </summary>
    public class ChangeSelectionMode : PluginCommandClass<PictureViewerDocument>
    {
        /// <summary>
        /// The ID of this command.
        /// </summary>
        public const string COmmandID = "{8D1284B1-BF00-4b91-881D-2B4992DD4EA3}";

        /// <summary>
        /// Stored as the integer value of SelectionType.
        /// </summary>
        public const string SelectionPropertyName = "Selection";

        #region Constructors

        public ChangeSelectionMode()
            : base(COmmandID, Properties.Resources.CommandChangeSelectModeName, Properties.Resources.CommandChangeSelectModeDescription, Properties.Resources.PluginName, Properties.Resources.PictureBrowserSubGroup)
        {
            HasDialog = true;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Sets the selection mode to single or multi
        /// </summary>
        /// <param name="properties">A list of the properties for this command</param>
        public override void Execute(List<IProperty> properties)
        {
            Document.ChangeSelectionType(GetSelectionType(properties));
        }

        /// <summary>
        /// Gets a text with the parameters of the command
        /// </summary>
        /// <param name="properties">A list of the properties for this command</param>
        /// <returns>A text with the parameters of the command.</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            // Any value other than Single is described as multiple selection.
            if (GetSelectionType(properties) == SelectionType.Single)
            {
                return Properties.Resources.SingleSelectionName;
            }
            return Properties.Resources.MultipleSelectionName;
        }

        /// <summary>
        /// Shows a dialog to configure the parameters of the command
        /// </summary>
        /// <param name="properties">A list of the properties for this command</param>
        /// <returns>False if the action was canceled</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            ChangeSelectionModeDialog dialog = new ChangeSelectionModeDialog(Name, GetSelectionType(properties));
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                properties.Add(new PropertyClass(SelectionPropertyName, ((int)dialog.SelectionMode).ToString()));
                return true;
            }
            return false;
        }


        private SelectionType GetSelectionType(List<IProperty> properties)
        {
            // Defaults to SelectionType.Single when the property is missing.
            return (SelectionType)GetPropertyValue(properties, SelectionPropertyName, (int)SelectionType.Single);
        }

        #endregion Methods
    }
}
