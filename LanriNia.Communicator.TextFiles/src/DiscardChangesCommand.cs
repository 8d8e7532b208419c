/*
 * Handles the discard choice in the ask-for-save popup. It closes the popup, resets the edited
 * document through NewCommand.PerformNew, and then carries out the follow-up command the edit
 * handler had queued. Open goes to a configured page or to the open-file page, Quit quits, and
 * OpenLastUsed reopens the last saved file. New or Nothing stop after the reset.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
    class DiscardChangesCommand : PluginCommandClass<TextFilesPlugin>
    {
        private const string CommandID = "{3C11531C-227A-4265-857C-BC77A9426FE8}";

        public DiscardChangesCommand() : base(CommandID, TextFilesResource.DiscardChanges, TextFilesResource.DiscardChangesDescription, 
            TextFilesResource.TextFilesGroup, TextFilesResource.AskForSavePopupSubGroup)
        { }

        public override void Execute(List<IProperty> properties)
        {
            DisplayDocument displayDocument = base.Document.DisplayDocument;
            NewCommand.CloseAskForSavePopup(displayDocument);

            EditTextFilesHandler editTextFilesHandler = base.Document.TextFilesHandler.EditTextFilesHandler;

            // The reset runs before NextCommand is checked, so the unsaved edits are dropped
            // whichever follow-up is queued.
            NewCommand.PerformNew(base.Document);

            if (editTextFilesHandler.NextCommand == EditTextFilesHandler.Command.New)
            { return; }
            
            if (editTextFilesHandler.NextCommand == EditTextFilesHandler.Command.Open)
            {
                // This reads a plugin property of the active page. An empty value means no target
                // page is set, so the built-in open-file page is opened instead.
                string nextPageID = GetPluginPropertyValue("{24FE30B3-B63E-432f-8F9C-9330F687C291}",
                                                   displayDocument.Display.ActivePage);                
                if (!nextPageID.Equals(string.Empty))
                {
                    displayDocument.Application.Tools.NavigationHandler.GoToPage(nextPageID);
                }
                else
                {
                    OpenCommand.OpenOpenFilePage(displayDocument);
                }
                return;
            }

            if(editTextFilesHandler.NextCommand == EditTextFilesHandler.Command.Quit)
            {
                QuitCommand.PerformQuit(base.Document);
                return;
            }

            if (editTextFilesHandler.NextCommand == EditTextFilesHandler.Command.OpenLastUsed)
            {
                OpenLastUsedTextFileAction.PerformOpenLastSaved(base.Document);
                return;
            }
        }
    }
}
