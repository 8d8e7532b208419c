/*
 * A command that sends whatever is queued in the outbox through the document's text message
 * handler. It has no dialog and ignores the properties it is given.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;


using LanriNia.Communicator.GSMPlugin;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMPlugin.Forms;
using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    class SendOutboxCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{609247F8-66A3-457e-AD14-BFCEF6008B57}";
        
        public SendOutboxCommand()
            : base(CommandID, Resources.SendAndReceiveCommandName, Resources.SendAndReceiveCommandDescription, Resources.MainGroupName, Resources.GeneralCommandSubGroupName)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.TextMessageHandler.SendOutbox();
        }
    }
}
