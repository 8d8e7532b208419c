/*
 * Plugin command that restores the currently selected message through
 * TextMessageHandler.RestoreSelectedMessage and ignores its properties. Unlike the delete command
 * in the same subgroup, it sets no ConnectedButtonTypeIDs.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    internal class RestoreSelectedMessageCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{69AC5FE2-E2D3-4dc1-AAEF-D4C941FE3E3D}";

        public RestoreSelectedMessageCommand() :
            base(CommandID, Properties.Resources.RestoreSelectedMessageCommandName,
                            Properties.Resources.RestoreSelectedMessageCommandDescription,
                            Properties.Resources.MainGroupName,
                            Properties.Resources.SelectedMessageCommandSubGroupName)
        {
          
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.TextMessageHandler.RestoreSelectedMessage();
        }
       
    }
}
