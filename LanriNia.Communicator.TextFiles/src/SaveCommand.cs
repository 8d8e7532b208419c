/*
 * Saves the current text to its file. It first copies the text from the active message window or
 * the content variable into the edit handler. If a file name exists, it writes the file only when
 * the text was modified. Otherwise it clears the pending command and opens Save As.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
    class SaveCommand : PluginCommandClass<TextFilesPlugin>
    {
        public const string CommandID = "{7B28384A-FB17-4a16-AF30-13789C605BEA}";
        
        public SaveCommand() : base(CommandID, TextFilesResource.Save, TextFilesResource.SaveDescription, TextFilesResource.TextFilesGroup, TextFilesResource.FileSubGroup)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            EditTextFilesHandler editHandler = Document.TextFilesHandler.EditTextFilesHandler;
            // The text is refreshed before HasBeenModified is checked, so the check uses what is
            // currently shown.
            if (Document.TextFilesHandler.UseActiveMessageWindow)
            {
                editHandler.TextToSave = Document.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text;
            }
            else
            {
                editHandler.TextToSave = Document.GetVariableByID(TextFileContentVariable.VariableID).GetValue(true);
            }
            if (editHandler.HasFileName)
            {
                // Has the text been modified?
                if (editHandler.HasBeenModified)
                {
                    // Save
                    editHandler.SaveDocument(string.Empty, editHandler.FileName, editHandler.TextToSave, true);
                }
            }
            else
            {
                // No file name, show the Save As Page
                editHandler.NextCommand = EditTextFilesHandler.Command.Nothing;
                // Get the "custom Save as page"
                string customSaveAsPage = GetPluginPropertyValue("{A928216A-CF60-4992-A95F-E022329D84D2}", Document.DisplayDocument.Display.ActivePage);
                // An empty custom page value makes OpenSaveAsPage open the default SaveAs popup.
                SaveAsCommand.OpenSaveAsPage(Document, customSaveAsPage);
            }
        }
    }
}
