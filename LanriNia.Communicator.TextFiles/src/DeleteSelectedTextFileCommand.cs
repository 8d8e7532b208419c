/*
 * Deletes the text file selected in the view handler. It then asks the application's button type
 * handler to redraw every button of four text-file types, so the list, its scroll status and the
 * selected file's content and name all match the list after deletion.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
    class DeleteSelectedTextFileCommand : PluginCommandClass<TextFilesPlugin>
    {
        public const string CommandID = "{7FE99F4C-45FE-4528-82B3-F68C8A67B18F}";

        public DeleteSelectedTextFileCommand() : base(CommandID, TextFilesResource.DeleteSelectedTextFile, TextFilesResource.DeleteSelectedTextFileDescription,
            TextFilesResource.TextFilesGroup, TextFilesResource.TextFilesListSubGroup)
        { }

        public override void Execute(List<IProperty> properties)
        {
            base.Document.TextFilesHandler.ViewTextFilesHandler.DeleteSelectedTextFile();

            // The redraw must come after the delete. Buttons are refreshed per type, so each type
            // whose text depends on the list or the selection is named here.
            ButtonTypeHandler buttonTypeHandler = base.Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonTypeHandler.UpdateButtonsByType(TextFilesButtonType.ButtonTypeID);
            buttonTypeHandler.UpdateButtonsByType(TextFilesScrollStatusButtonType.ButtonTypeID);
            buttonTypeHandler.UpdateButtonsByType(SelectedTextFileContentButtonType.ButtonTypeID);
            buttonTypeHandler.UpdateButtonsByType(SelectedTextFileNameButtonType.ButtonTypeID);
        }
    }
}
