/*
 * Opens the text file whose name is shown on the pressed list button. The file index is the view
 * handler's scroll offset plus the button's list index. After opening, the list, content and name
 * buttons are redrawn so the highlight and the shown file match the new selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using System.Windows.Forms;

namespace LanriNia.Communicator.TextFiles
{
    class SelectTextFileCommand : PluginCommandClass<TextFilesPlugin>
    {
        public const string CommandID = "{C9F3D166-6CFE-44ab-A647-3155A503F6BF}";

        public SelectTextFileCommand()
            : base(CommandID,
                   TextFilesResource.SelectTextFile,
                   TextFilesResource.SelectTextFileDescription,
                   TextFilesResource.TextFilesGroup,
                   TextFilesResource.TextFilesListSubGroup)
        {
            // Ties the command to the file list button type and marks it as usable only from a
            // button.
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(TextFilesButtonType.ButtonTypeID);
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            ExecuteCount++;
            var display = Document.DisplayDocument;
            var pressedButton = display.PressedButton;
            if (pressedButton != null && pressedButton.ButtonType.ButtonTypeID.Equals(TextFilesButtonType.ButtonTypeID))
            {
                var viewTextFilesHandler = Document.TextFilesHandler.ViewTextFilesHandler;
                var fileNames = viewTextFilesHandler.GetTextFiles();
                // For example, offset 10 and list index 2 select file 12 of the full list.
                int selectedFileIndex = viewTextFilesHandler.TextFileScrollOffset + pressedButton.ButtonType.ListIndex;
                // Buttons past the end of the list show no name, so pressing them opens nothing
                // and redraws nothing.
                if (selectedFileIndex < fileNames.Count)
                {
                    viewTextFilesHandler.OpenTextFile(selectedFileIndex);
                    var buttonTypeHandler = display.Application.Tools.ButtonTypeHandler;
                    buttonTypeHandler.UpdateButtonsByType(TextFilesButtonType.ButtonTypeID);
                    buttonTypeHandler.UpdateButtonsByType(SelectedTextFileContentButtonType.ButtonTypeID);
                    buttonTypeHandler.UpdateButtonsByType(SelectedTextFileNameButtonType.ButtonTypeID);
                }
            }
        }
    }
}
