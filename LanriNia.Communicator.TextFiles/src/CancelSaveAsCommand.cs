/*
 * Cancels a pending save-as: it clears the follow-up command queued on the edit handler, writes
 * the current file's bare name back into the file-name variable, and closes the save-as page.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;

namespace LanriNia.Communicator.TextFiles
{
    class CancelSaveAsCommand : PluginCommandClass<TextFilesPlugin>
    {
        public const string CommandID = "{CABC4DBF-9D46-4724-9BC8-49BC5364DE2A}";

        public CancelSaveAsCommand() : base(CommandID, TextFilesResource.CancelSaveAs, TextFilesResource.CancelSaveAsDescription,
            TextFilesResource.TextFilesGroup, TextFilesResource.SaveAsPopUpSubGroup)
        { }

        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            EditTextFilesHandler editTextFilesHandler = base.Document.TextFilesHandler.EditTextFilesHandler;
            editTextFilesHandler.NextCommand = EditTextFilesHandler.Command.Nothing;
            // Only the name without folder and extension is written back. For example, a FileName
            // ending in notes.txt gives notes, and an empty FileName gives an empty value.
            base.Document.GetVariableByID(LanriNia.Communicator.TextFiles.TextFileNameVariable.VariableID).SetValue(System.IO.Path.GetFileNameWithoutExtension(editTextFilesHandler.FileName), true);
            SaveAsCommand.CloseSaveAsPage(base.Document.DisplayDocument);
            return;
        }
    }
}
