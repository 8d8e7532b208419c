/*
 * Scrolls the selected file content by moving the view handler's offset, then refreshes the
 * buttons of the selected-content button type. The direction is stored as an integer property that
 * ShowDialog writes and Execute and GetDetails read back, and each of them falls back to Down when
 * the property is missing.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.TextFiles.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
    /// <summary>
    /// Scrolls the selected file content up or down by most of one view height.
    /// </summary>
    class ScrollSelectedTextFileContentCommand : PluginCommandClass<TextFilesPlugin>
    {
        /// <summary>
        /// Key of the property that holds the direction as the integer value of ScrollDirection.
        /// </summary>
        public const string PropertyScrollDirection = "ScrollDirection";

        public ScrollSelectedTextFileContentCommand()
            : base(CommandID, TextFilesResource.ScrollSelectedTextFileContent, TextFilesResource.ScrollSelectedTextFileContentDescription, TextFilesResource.TextFilesGroup, TextFilesResource.ScrollTextFileSubGroup)
        {
            HasDialog = true;
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Get the property
            int propValue = GetPropertyValue(properties, PropertyScrollDirection, (int) ScrollDirection.Down);
            // The jump is based on the last height the handler recorded, so a height of 0 gives a
            // jump of 0 and no movement.
            ViewTextFilesHandler viewTextFilesHandler = Document.TextFilesHandler.ViewTextFilesHandler;
            // Jumps 90% of the visible height so some lines stay in view; a height of 200 gives a
            // jump of 180.
            int jumpSize = (int)((double)viewTextFilesHandler.LastSelectedFileContentObjectHeight * 0.90d);
            if (propValue == (int)ScrollDirection.Down)
            {
                // Any value other than Down scrolls up.
                viewTextFilesHandler.SelectedFileContentOffset += jumpSize;
            }
            else
            {
                viewTextFilesHandler.SelectedFileContentOffset -= jumpSize;
            }
            // Update
            Document.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(SelectedTextFileContentButtonType.ButtonTypeID);
        }
        /// <summary>
        /// The dialog starts from the stored direction, or Down when none is stored. On OK it
        /// writes the choice back and returns true. On cancel the properties stay as they were and
        /// it returns false.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(TextFilesResource.ScrollTextFileSubGroup);
            dialog.ScrollDirection = (LanriNia.Communicator.PluginUtilities.Forms.ScrollDirection) GetPropertyValue(properties, PropertyScrollDirection, (int) ScrollDirection.Down);
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Clearing first leaves the direction as the only property in the list.
                properties.Clear();
                properties.Add(new PropertyClass(PropertyScrollDirection, ((int) dialog.ScrollDirection).ToString()));
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // This uses the same Down default as Execute, so a command with no stored direction is
            // described as Down.
            ScrollDirection theDirection = (ScrollDirection) GetPropertyValue(properties, PropertyScrollDirection, (int) ScrollDirection.Down);
            switch (theDirection)
            {
                case ScrollDirection.Down: return TextFilesResource.Down;
                case ScrollDirection.Up: return TextFilesResource.Up;
                // Unknown stored values give no details text.
                default: return string.Empty;
            }
        }

        public const string CommandID = "{29E88568-1587-43d9-B4A4-BE2409759D54}";
    }
}
