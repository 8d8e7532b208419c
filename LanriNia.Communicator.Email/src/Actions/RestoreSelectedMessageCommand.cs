/*
 * Restores the currently selected message by calling the email document's RestoreSelectedMessage.
 * The command ignores its properties and does not set HasDialog.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Email.Actions
{
    class RestoreSelectedMessageCommand : PluginCommandClass<EmailDocument>
    {
        public new const string CommandID = "{90162AE7-2421-48e7-9B81-E32064093DE5}";
        public RestoreSelectedMessageCommand()
            : base(CommandID, Resources.RestoreSelectedMessageCommandName, Resources.RestoreSelectedMessageCommandDescription, Resources.CommandGroupName, Resources.SelectedMessageCommandSubGroupName)
        {
        }
        public override void Execute(List<IProperty> properties)
        {
            // All of the work, including what happens when no message is selected, is left to the
            // document.
            Document.RestoreSelectedMessage();
        }
    }
}
