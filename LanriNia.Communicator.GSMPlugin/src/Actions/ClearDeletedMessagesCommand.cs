/*
 * Plugin command that clears the deleted items held by the text message handler. Execute ignores
 * its properties and forwards straight to Document.TextMessageHandler.ClearDeletedItems. The base
 * constructor files it in the main group under the email folder subgroup taken from the resources.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.GSMPlugin.Forms;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    internal class ClearDeletedMessagesCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{E0FFE481-549F-4b18-9333-3144DA543D24}";

        public ClearDeletedMessagesCommand() :
            base(CommandID, Properties.Resources.ClearDeletedMessagesCommandName,
                            Properties.Resources.ClearDeletedMessagesCommandDescription,
                            Properties.Resources.MainGroupName, 
                            Properties.Resources.EmailFolderCommandSubGroupName) 
        {
           
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.TextMessageHandler.ClearDeletedItems();
        }


    }
}
