/*
 * Sorts the shared text file list by name or by modification date, in either direction. Two
 * properties hold the setup: IsAscending as a bool's text and SortCategory as the enum's integer
 * text. ShowDialog writes them, while Execute, GetDetails and the dialog's preset all read them
 * through the two helpers at the end, so the defaults live only there.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.TextFiles
{
    public class SortFilesCommand : PluginCommandClass<TextFilesPlugin>
    {
        const string CommandID = "{2F5B5A2D-9834-40a5-B524-2778B89B6C2E}";
        const string AscendingPropName = "IsAscending";
        const string SortCategoryPropName = "SortCategory";

        public SortFilesCommand()
            : base(CommandID,
                   TextFilesResource.SortFilesCommandName,
                   TextFilesResource.SortFilesCommandDescription,
                   TextFilesResource.TextFilesGroup,
                   TextFilesResource.TextFilesListSubGroup)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            bool ascending = GetAscending(properties);
            SortCategory sortCategory = GetSortCategory(properties);

            var viewFilesHandler = Document.TextFilesHandler.ViewTextFilesHandler;
            viewFilesHandler.SortTextFiles(sortCategory, ascending);

            // Only the file list buttons are redrawn after sorting; the scroll status buttons are
            // not refreshed by this command.
            Document.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(TextFilesButtonType.ButtonTypeID);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            SortCategory sortCategory = GetSortCategory(properties);
            bool ascending = GetAscending(properties);

            SortFilesDialog dialog = new SortFilesDialog(Name, sortCategory, ascending);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                // Stored as the bool's text, such as True or False, which GetAscending reads back.
                properties.Add(new PropertyClass(AscendingPropName, dialog.SelectedAscending.ToString()));
                properties.Add(new PropertyClass(SortCategoryPropName, ((int)dialog.SelectedSortCategory).ToString()));
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string details = string.Empty;
            if (GetAscending(properties))
            {
                // Produces text such as the ascending label followed by a comma and the category
                // label; an unknown category leaves only the direction and a trailing comma.
                details += TextFilesResource.Ascenidng + ", ";
            }
            else
            {
                details += TextFilesResource.Descending + ", ";
            }

            switch (GetSortCategory(properties))
            {
                case SortCategory.fileName:
                    details += TextFilesResource.FileName;
                    break;
                case SortCategory.modificationDate:
                    details += TextFilesResource.ModificationTime;
                    break;
            }
            return details;
        }

        SortCategory GetSortCategory(List<IProperty> properties)
        {
            // With no stored value the category is the enum member whose value is 0.
            return (SortCategory)GetPropertyValue(properties, SortCategoryPropName, 0);
        }

        bool GetAscending(List<IProperty> properties)
        {
            // A missing value defaults to ascending.
            return GetPropertyValue(properties, AscendingPropName, true);
        }
    }
}
