/*
 * Starts a send-and-receive in the email document, handing it the host application's window
 * handle.
 */
using System;
using System.Collections.Generic;

using VSCommunicatorLib;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Email.Actions
{
	class SendAndReceiveCommand : PluginCommandClass<EmailDocument>
	{
		public const string CommandID = "{59BA81B2-94EB-471b-A72E-185955D9D39B}";

		public SendAndReceiveCommand() : base(
			CommandID,
			Resources.SendAndReceiveCommandName,
			Resources.SendAndReceiveCommandDescription,
			Resources.CommandGroupName,
			Resources.SendAndReceiveCommandSubGroup)
		{
			
		}

		public override void Execute(List<IProperty> properties)
		{
			ExecuteCount++;

			// The hWnd value from the application's tools window is wrapped in an IntPtr for the
			// document call.
			Document.SendAndReceiveInDisplay(new IntPtr(Plugin.DisplayDocument.Application.Tools.Window.hWnd));
		}
	}
}
