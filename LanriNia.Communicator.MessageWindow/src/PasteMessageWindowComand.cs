/*
 * Pastes into the message window by handing the call to the document's MessageWindowHelper.
 * Execute ignores the properties it is given, so the command has no settings of its own.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    internal class PasteMessageWindowComand
        : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID =
            @"{FC84C1A3-1304-4727-A9AC-F13AA8A861D7}";

        public PasteMessageWindowComand()
            : base(CommandID,
				   MessageWindowResource.PasteCommandName,
				   MessageWindowResource.PasteCommandInfo,
            MessageWindowResource.MessageWindowGroupName, MessageWindowResource.EditSubGroupe)
		{
        }


        public override void Execute(List<IProperty> properties)
        {
            Document.MessageWindowHelper.Paste();
        }
    }
}
