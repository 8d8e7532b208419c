/*
 * Handles the save answer of the ask-for-save popup. It closes the popup and, when the edit
 * handler already has a file name, saves the pending text there. It then resumes the command
 * recorded in NextCommand by the New, Open, Quit or open-last-used flow. Without a file name it
 * opens Save As instead, with no follow-up run here.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
    class SaveChangesCommand : PluginCommandClass<TextFilesPlugin>
    {
        public SaveChangesCommand() : base(CommandID, TextFilesResource.SaveChanges, TextFilesResource.SaveChangesDescription, TextFilesResource.TextFilesGroup, TextFilesResource.AskForSavePopupSubGroup)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayDocument displayDoc = Document.DisplayDocument;

            // Close the popup
            NewCommand.CloseAskForSavePopup(displayDoc);

            EditTextFilesHandler editHandler = Document.TextFilesHandler.EditTextFilesHandler;
            // The text saved here is the TextToSave captured by the command that opened the
            // prompt, not refreshed again.
            if (editHandler.HasFileName)
            {
                // Save
                editHandler.SaveDocument("", editHandler.FileName, editHandler.TextToSave, true);
                // A Nothing or other value ends the flow after saving.
                if (editHandler.NextCommand == EditTextFilesHandler.Command.New)
                {
                    NewCommand.PerformNew(Document);
                }
                else if (editHandler.NextCommand == EditTextFilesHandler.Command.Open)
                {
                    string customOpenFilePage = GetPluginPropertyValue("{24FE30B3-B63E-432f-8F9C-9330F687C291}", displayDoc.Display.ActivePage);
                    // An empty plugin property means no custom open page is set for the active
                    // page, so the default open file page is shown.
                    if (!customOpenFilePage.Equals(""))
                    {
                        displayDoc.Application.Tools.NavigationHandler.GoToPage(customOpenFilePage);
                    }
                    else
                    {
                        OpenCommand.OpenOpenFilePage(displayDoc);
                    }
                }
                else if (editHandler.NextCommand == EditTextFilesHandler.Command.Quit)
                {
                    QuitCommand.PerformQuit(Document);
                }
                else if (editHandler.NextCommand == EditTextFilesHandler.Command.OpenLastUsed)
                {
                    // The flag is set only for the duration of the call and cleared right after it
                    // returns.
                    Document.TextFilesHandler.ViewTextFilesHandler.IsInOpenLastUsed = true;
                    OpenLastUsedTextFileAction.PerformOpenLastSaved(Document);
                    Document.TextFilesHandler.ViewTextFilesHandler.IsInOpenLastUsed = false;
                }
            }
            else
            {
                // Get the "custom Save as page"
                string customSaveAsPage = GetPluginPropertyValue("{A928216A-CF60-4992-A95F-E022329D84D2}", displayDoc.Display.ActivePage);
                // Unlike SaveCommand, NextCommand is left as the prompt set it.
                SaveAsCommand.OpenSaveAsPage(Document, customSaveAsPage);
            }
        }

        private const string CommandID = "{673E8A1A-A8EE-4295-B115-D014A6B7993D}";
    }
}
