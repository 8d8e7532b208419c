/*
 * Plugin command in the call group that hands control to CallHandler.DialOrAnswer and leaves the
 * choice between dialing and answering to that method. It ignores its properties, and GetDetails
 * returns an empty string, so the command supplies no detail text.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.GSMPlugin.Forms;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    internal class DialOrAnswerCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{A3BC1A96-A0BA-4cdd-8026-39959BCE54BA}";

        public DialOrAnswerCommand() :
            base(CommandID, Properties.Resources.DialOrAnswerCommandName,
                            Properties.Resources.DialOrAnswerCommandDescription,
                            Properties.Resources.DialMainCommandGroupName,
                            Properties.Resources.DialMainCommandSubGroupName) 
        {

        }

        public override void Execute(List<IProperty> properties)
        {
            Document.CallHandler.DialOrAnswer();
        }

        public override string GetDetails(List<IProperty> properties)
        {
            return string.Empty;
        }
    }
}
