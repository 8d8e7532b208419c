/*
 * Plugin command that deletes the currently selected message through
 * TextMessageHandler.DeleteSelectedMessage and ignores its properties. Execute passes no
 * selection, so the handler works out which message is selected.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    internal class DeleteSelectedMessageCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{32C79151-AA59-4d21-99C5-228F17CBB0C9}";

        public DeleteSelectedMessageCommand() :
            base(CommandID, Properties.Resources.DeleteSelectedMessageCommandName,
                            Properties.Resources.DeleteSelectedMessageCommandDescription,
                            Properties.Resources.MainGroupName,
                            Properties.Resources.SelectedMessageCommandSubGroupName) 
        {
            // Connects the command to six button type IDs. These are the same IDs that
            // ScrollFolderCommand uses to measure the email folder on a page.
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add("{EB261239-AA29-4656-AEE8-44608AA25B3E}");
            ConnectedButtonTypeIDs.Add("{B7095808-99EF-47d6-BE56-18474CFA1FD0}");
            ConnectedButtonTypeIDs.Add("{18C055B9-27E2-4815-9004-E449805E626D}");
            ConnectedButtonTypeIDs.Add("{B15F0EFF-EFFC-4535-B6CC-7B57BAB80400}");
            ConnectedButtonTypeIDs.Add("{9DEAB88D-515B-4e58-8410-AD65F69FF4E3}");
            ConnectedButtonTypeIDs.Add("{9665E047-CA1A-4edd-907D-9C6DECA8B8DF}");
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.TextMessageHandler.DeleteSelectedMessage();
        }
       
    }
}
