/*
 * Sends the active message window's text through TextSender to the plugin's display document,
 * first adjusting its case from the plugin-wide CapsLock and Shift flags. Shift acts once: it is
 * cleared after each send, and buttons of one type are then refreshed. An empty window does
 * nothing, leaving focus and Shift untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.MessageWindow.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.MessageWindow
{
    internal class MessageWindowSendTextCommand
        : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID =
            @"{87112586-A19B-4d12-87C3-87112D955B71}";

        private const string ButtonTypeToUpdate =
            @"{25E6F23A-9AA2-43d7-B16C-31810F5A344C}";

        public MessageWindowSendTextCommand()
            : base(CommandID,MessageWindowResource.SendMessageWindowTextCommandName,
				   MessageWindowResource.SendMessageWindowTextCommandInfo,
            MessageWindowResource.MessageWindowGroupName,
			MessageWindowResource.GeneralSubGroup)
		{
        }


        public override void Execute(List<IProperty> properties)
        {
			VSCommunicatorLib.DisplayDocument displayDocument = Document.DisplayDocument;


			string message = Document.ActiveMessageWindow.Text;

			if (message.Length > 0)
			{
				// move the focus so the caret un-hides
				displayDocument.Application.Tools.Window.ActivatePrevious();
				// Case rules for the text "hello": CapsLock alone gives "HELLO", Shift alone gives
				// "Hello", both give "hELLO", and neither leaves it as typed. ToUpper and ToLower
				// use the current culture.
				if (MessageWindowPlugin.CapsLock &&
					!MessageWindowPlugin.Shift)
				{
					// capslock only. make it all uppercase.
					message = message.ToUpper();
				}
				else if (!MessageWindowPlugin.CapsLock &&
						 MessageWindowPlugin.Shift)
				{
					// shift only. make only first char uppercase.
					if (message.Length > 0)
					{
						string firstChar = message.Substring(0, 1);
						firstChar = firstChar.ToUpper();
						message = message.Remove(0, 1);
						message = firstChar + message;
					}
				}
				else if (MessageWindowPlugin.CapsLock &&
						 MessageWindowPlugin.Shift)
				{
					// both shift and capslock. make first lowercase, rest uppercase.
					if (message.Length > 0)
					{
						string firstChar = message.Substring(0, 1);
						firstChar = firstChar.ToLower();
						message = message.Remove(0, 1);
						message = message.ToUpper();
						message = firstChar + message;
					}
				}


				TextSender.Send(message, Plugin.DisplayDocument, true); 
				// Shift is cleared only after a non-empty send, so a Shift set before an empty
				// send carries over to the next one.
				MessageWindowPlugin.Shift = false;

				// This runs after the Shift reset, so the refresh happens with Shift already
				// false.
				displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeToUpdate);
			}
        }
    }
}
