/*
 * Copies the text of the active message window into the plugin variable with the given ID, then
 * calls SyncFromVariable on that variable. Nothing happens when no message window is active. Every
 * variable in Plugin.Variables with that ID is updated, and all others are left alone.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.GSMPlugin.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    /*
     * Loads the new message body text from textstorage
     */
    internal class NewMessageTextFromTextStorageCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{03C4F07D-5037-46bc-A84B-7B97A1EAB272}";

        public NewMessageTextFromTextStorageCommand()
            : base(CommandID, Properties.Resources.NewMessageTextFromTextStorageCommandName,
                 Properties.Resources.NewMessageTextFromTextStorageCommandDescription,
                 Properties.Resources.MainGroupName,
                 Properties.Resources.NewMessageCommandSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.IMessageWindow window = Plugin.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;

            if (window != null)
            {
                string messageBody = window.Text;
                foreach (PluginVariableClass pluginVariable in Plugin.Variables)
                {
                   if (pluginVariable.ID == "{848FB257-3CA7-420b-8237-C83221EE8DA9}")
                    {
                        NewMessageTextVariable var = pluginVariable as NewMessageTextVariable;
                        // The value is set before SyncFromVariable, so the sync works with the
                        // window text just read.
                        var.SetValue(messageBody, true);
                        var.SyncFromVariable();
                    }
                }
            }

        }
    }
}
