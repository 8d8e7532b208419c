/*
 * Plugin command in the call group that ends the current call through CallHandler.HangUp and then
 * clears CallHandler.OutgoingCallRecipient. It ignores its properties, and GetDetails supplies no
 * detail text.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.GSMPlugin.Forms;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    internal class HangupCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{CD6EC3F4-B510-48f2-877B-365FFAAFD859}";

        public HangupCommand() :
            base(CommandID, Properties.Resources.HangupCommandName,
                            Properties.Resources.HangupCommandDescription,
                            Properties.Resources.DialMainCommandGroupName,
                            Properties.Resources.DialMainCommandSubGroupName) 
        {

        }

        public override void Execute(List<IProperty> properties)
        {
            // The recipient is cleared only after HangUp, so it is still set while HangUp runs.
            Document.CallHandler.HangUp();
            Document.CallHandler.OutgoingCallRecipient = null;
        }


        public override string GetDetails(List<IProperty> properties)
        {
            return "";
        }
    }
}
