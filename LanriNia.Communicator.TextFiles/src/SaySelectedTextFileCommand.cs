/*
 * Reads the selected file's content aloud through the application's speech controller. Unlike the
 * print action, empty content is passed on without a check.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
    class SaySelectedTextFileCommand : PluginCommandClass<TextFilesPlugin>
    {
        public SaySelectedTextFileCommand()
            : base(CommandID, TextFilesResource.SaySelectedTextFileCommandName, TextFilesResource.SaySelectedTextFileCommandInfo, TextFilesResource.TextFilesGroup, TextFilesResource.Other)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            ViewTextFilesHandler viewTextFilesHandler = Document.TextFilesHandler.ViewTextFilesHandler;

            string selectedFileContent = viewTextFilesHandler.SelectedFileContent;
            
            Document.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(selectedFileContent, false);
        }

        private const string CommandID = "{5386E63E-11ED-448e-AF79-8DD7F3956DC1}";
    }
}
