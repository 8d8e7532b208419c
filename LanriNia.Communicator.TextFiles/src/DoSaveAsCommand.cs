/*
 * Performs the save-as confirmed on the save-as page. The text to save is the one the edit handler
 * already holds when the active message window is used, and the content variable otherwise. The
 * path is built from the trimmed name variable as a .txt file under the plugin's text files
 * folder, and the save does not overwrite. On success it closes the page, runs the queued
 * follow-up command and refreshes the file-name buttons. On failure it puts the previous FileName
 * back.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
    class DoSaveAsCommand : PluginCommandClass<TextFilesPlugin>
    {
        public const string CommandID = "{6B6AFA53-502C-4af6-B9BE-0EAA1BAC1A3A}";

        public DoSaveAsCommand() : base(CommandID, TextFilesResource.DoSaveAs, TextFilesResource.DoSaveAsDescription,
            TextFilesResource.TextFilesGroup, TextFilesResource.SaveAsPopUpSubGroup)
        { }

        public override void Execute(List<IProperty> properties)
        {
            DisplayDocument displayDocument = base.Document.DisplayDocument;
                     
            EditTextFilesHandler editTextFilesHandler = base.Document.TextFilesHandler.EditTextFilesHandler;
            
            if(!base.Document.TextFilesHandler.UseActiveMessageWindow)
            { editTextFilesHandler.TextToSave = base.Document.GetVariableByID(TextFileContentVariable.VariableID).GetValue(true); }

            string shortFileName = base.Document.GetVariableByID(TextFileNameVariable.VariableID).GetValue(true);
            // A blank or whitespace-only name falls back to the default resource name. For
            // example, "  " trims to an empty string and is replaced.
            shortFileName = shortFileName.Trim();
            if(shortFileName.Equals(string.Empty))
            { shortFileName = TextFilesResource.DefaultFileName; }
            string fileName = editTextFilesHandler.FileName;
            // FileName is set before saving because it is passed to SaveDocument as the path. A
            // name of notes gives TextFilesPath followed by notes.txt. Since overwrite is false,
            // SaveDocument may store it as "notes 1.txt" instead.
            editTextFilesHandler.FileName = TextFilesPlugin.TextFilesPath + shortFileName + ".txt";

            bool successful = editTextFilesHandler.SaveDocument(shortFileName, editTextFilesHandler.FileName, editTextFilesHandler.TextToSave, false);
            if (successful)
            {
                SaveAsCommand.CloseSaveAsPage(displayDocument);

                if (editTextFilesHandler.NextCommand == EditTextFilesHandler.Command.New)
                {
                    NewCommand.PerformNew(base.Document);
                }
                else
                {
                    if (editTextFilesHandler.NextCommand == EditTextFilesHandler.Command.Open)
                    {
                        string nextPageID = GetPluginPropertyValue("{A928216A-CF60-4992-A95F-E022329D84D2}",
                                                           displayDocument.Display.ActivePage);
                        if (!nextPageID.Equals(string.Empty))
                        {
                            displayDocument.Application.Tools.NavigationHandler.GoToPage(nextPageID);
                        }
                        else
                        {
                            OpenCommand.OpenOpenFilePage(displayDocument);
                        }
                    }
                    else
                    {
                        if (editTextFilesHandler.NextCommand == EditTextFilesHandler.Command.Quit)
                        {
                            QuitCommand.PerformQuit(base.Document);
                        }
                        else
                        {
                            if (editTextFilesHandler.NextCommand == EditTextFilesHandler.Command.OpenLastUsed)
                            {
                                // The flag is set only around the reopen and cleared once it
                                // returns. DiscardChangesCommand makes the same call without
                                // setting it.
                                base.Document.TextFilesHandler.ViewTextFilesHandler.IsInOpenLastUsed = true;

                                OpenLastUsedTextFileAction.PerformOpenLastSaved(base.Document);

                                base.Document.TextFilesHandler.ViewTextFilesHandler.IsInOpenLastUsed = false;
                            }
                        }
                    }
                }
                // This runs after whichever follow-up command was taken, so the name button is
                // redrawn from the variable as it stands at that point.
                displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(EditTextFileNameButtonType.ButtonTypeID);
            }
            else
            {
                // A failed save leaves FileName as it was set above, so the path saved beforehand
                // is restored.
                editTextFilesHandler.FileName = fileName;
            }
            return;
        }
    }
}
