/*
 * Saves the message being composed. It first looks up the plugin variable that holds the new
 * message text and syncs from it, then asks the document to save.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Email.Actions
{
    class SaveNewMessageCommand : PluginCommandClass<EmailDocument>
    {
        public new const string CommandID = "{BDDC8C2C-13C5-4926-89D2-1173147FC7BB}";
        public SaveNewMessageCommand()
            : base(CommandID, Resources.SaveNewMessageCommandName, Resources.SaveNewMessageCommandDescription, Resources.CommandGroupName, Resources.NewMessageCommandSubGroupName)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            // The lookup result is cast straight to NewMessageTextVariable. A variable of another
            // type under this ID fails the cast.
            NewMessageTextVariable newMessageTextVar = (NewMessageTextVariable)(this.Plugin.GetVariableByID("{EFDE4685-27B4-407a-A7D8-E1037C4D309B}"));
            // The sync runs before SaveNewMessage so that the document saves the variable's
            // current text.
            newMessageTextVar.SyncFromVariable();
            Document.SaveNewMessage();
        }
    }
}
