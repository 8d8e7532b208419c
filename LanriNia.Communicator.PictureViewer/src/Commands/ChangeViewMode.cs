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
    /// A command used to change the current file filter.
    /// </summary>
    public class ChangeViewMode : PluginCommandClass<PictureViewerDocument>  // Needs to be public
    {
        /// <summary>
        /// The ID of this command.
        /// </summary>
        public const string CommandID = "{56288EFC-EAF9-42dd-94A6-CAD6F9ABB7E7}";

        public const string FilterIDProperty = "FilterID";
        /// <summary>
        /// Declared but never written by the dialog, which stores only the filter ID.
        /// </summary>
        public const string ThisPageOnlyProperty = "ThisPageOnly";

        #region Constructors

        public ChangeViewMode()  // Needs to be public
            : base(CommandID, Properties.Resources.CommandSetFilterName, Properties.Resources.CommandSetFilterDescription, Properties.Resources.PluginName, Properties.Resources.PictureBrowserSubGroup) // Needs the proper ID, name, description, plugin name and subGroup name
        {
            HasDialog = true;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Change the files displayed in the thumbnail browser.
        /// </summary>
        /// <param name="properties">A list of the properties for this command</param>
        public override void Execute(List<IProperty> properties)  // Needs to be public
        {
            // Applies the filter to the plugin's browser page handler.
            Document.ApplyFilterByID(GetFilterID(properties), ((PictureViewerPlugin)Plugin).GetBrowserName(), ""); 
        }

        /// <summary>
        /// Shows the ChangeViewModeDialog.
        /// </summary>
        /// <param name="properties">A list of the properties for this command</param>
        /// <returns>True if the command should be executed</returns>
        public override bool ShowDialog(List<IProperty> properties)  // Needs to be public
        {
            ChangeViewModeDialog dialog = new ChangeViewModeDialog(Name, Document.AvailableFilters, GetFilterID(properties));
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                // Only the filter ID is stored, replacing any earlier properties.
                properties.Add(new PropertyClass(FilterIDProperty, dialog.FilterID));

                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string filterName = "";
            string filterID = GetFilterID(properties);
            // Shows an empty name when the stored ID matches no available filter; with duplicates,
            // the last match wins.
            foreach (Filter filter in Document.AvailableFilters)
            {
                if (filter.ID == filterID)
                {
                    filterName = filter.Name;
                }
            }
            return filterName;
        }

        private string GetFilterID(List<IProperty> properties)
        {
            // An unset filter yields an empty ID.
            return GetPropertyValue(properties, FilterIDProperty, "");
        }

        #endregion Methods
    }
}
