/*
 * Asks the application's MessageWindowCollection, reached through the display document rather than
 * through the active message window, to preserve the message. Execute ignores its properties.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    internal class PreserveMessageCommand
        : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID =
            @"{FFDB1707-3FB4-4457-A4FE-58A35E99D606}";


		public PreserveMessageCommand()
			: base(CommandID,
			MessageWindowResource.PreserveMessageCommandName,
			MessageWindowResource.PreserveMessageCommandInfo,
            MessageWindowResource.MessageWindowGroupName, MessageWindowResource.GeneralSubGroup)
		{
		}

		public override void Execute(List<IProperty> properties)
		{
            Document.DisplayDocument.Application.Tools.MessageWindowCollection.PreserveMessage();
		}
    }
}
