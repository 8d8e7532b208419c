/*
 * Plugin command in the general subgroup that calls ConnectionHandler.Reconnect and ignores its
 * properties. Unlike most of the neighbouring commands its constructor is internal, so only code
 * in the same assembly can create it.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.GSMPlugin.Forms;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    internal class ReconnectCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{9BDC764B-7059-42ec-8EF9-A24F384058A1}";

        internal ReconnectCommand() :
            base(CommandID, Properties.Resources.ReconnectCommandName,
                            Properties.Resources.ReconnectCommandDescription,
                            Properties.Resources.MainGroupName,
                            Properties.Resources.GeneralCommandSubGroupName) 
        {

        }

        public override void Execute(List<IProperty> properties)
        {
            Document.ConnectionHandler.Reconnect();
        }
    }
}
