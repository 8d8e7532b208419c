/*
 * Deletes the currently selected message through the email document. The constructor links the
 * command to a fixed set of display button types, so it can be attached to those buttons.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Microsoft.Win32;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Email.Actions
{
    internal class DeleteSelectedMessageCommand : PluginCommandClass<EmailDocument>
    {
        public const string CommandID = "{D8BA9B86-C6C5-4701-8A86-82363E1A388D}";

        public DeleteSelectedMessageCommand() : base(DeleteSelectedMessageCommand.CommandID, Resources.DeleteSelectedMessageCommandName, Resources.DeleteSelectedMessageCommandDescription, Resources.CommandGroupName, Resources.SelectedMessageCommandSubGroupName)
        {
            // These button type IDs are the ones the command is connected to; adding a button type
            // here makes this command available for it, and removing one withdraws that link.
            this.ConnectedButtonTypeIDs = new List<string>()
            {
                "{4E8D6C51-8368-4ab4-A7A1-7C13946717FE}",
                "{962C6749-77A1-4b9f-A552-455C16E93268}",
                "{FFCD286D-122D-4f22-AB77-EA758D3AED92}",
                "{D9870A9E-625A-40a3-848E-EF1208CCFDEF}",
                "{BF4F16BE-0916-4e2e-B1D4-0BD463120A26}",
                "{6F68A32C-EAA4-4ec3-85A7-6B2C7BB26620}",
                "{458F2722-1434-4470-874E-44A17C2E4E5A}",
                "{29559036-0BDD-4dd6-AB96-E2072AE106C2}",
                "{9207FE89-DE43-400a-BC6C-1BB72BAC7A92}",
                "{26B38D3A-F434-43a7-AF5E-E8076F218DF6}",
                "{B48C8EF8-BB9D-4881-9C66-4EFE30EBF18B}",
            };
        }

        public override void Execute(List<IProperty> properties)
        {
            // The document decides which message counts as selected; the command passes no
            // properties or index.
            this.Document.DeleteSelectedMessage();
        }
    }
}
