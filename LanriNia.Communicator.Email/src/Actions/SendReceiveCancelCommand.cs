/*
 * Cancels a running send and receive by stopping the document's upload and download manager. The
 * command takes no properties.
 */
using System.Collections.Generic;

using VSCommunicatorLib;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Email.Actions
{
	/// <summary>
	/// Stops the running upload and download; it runs only from a button.
	/// </summary>
	class SendReceiveCancelCommand : PluginCommandClass<EmailDocument>
	{
		private const string CommandID = "{077B4B7C-886E-42d9-A4A1-EC8B9F4F15D1}";

		public SendReceiveCancelCommand() : base(
			CommandID,
			Resources.SendReceiveCancelCommandName,
			Resources.SendReceiveCancelCommandDescription,
			Resources.CommandGroupName,
			Resources.SendAndReceiveCommandSubGroup)
		{
			ButtonOnlyCommand = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			// Stop is called whether or not a transfer is running.
			Document.UpAndDowloadManager.Stop();
		}
	}
}
