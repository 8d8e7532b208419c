/*
 * Adds a button-only settings command that opens the application's keyboard layout configuration
 * dialog. It ignores the properties passed in.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    internal class KeyboardLayoutCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{1260F5F7-D679-455b-BB94-28CD115AF5CA}";

        public KeyboardLayoutCommand()
           : base(CommandID,
           Resources.KeyboardLayoutName,
           Resources.KeyboardLayoutDescription,
           Resources.MainGroup,
           Resources.SubSettings)
        {
            // Restricts the command to button use, like the other settings commands.
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.DisplayDocument.Application.Dialogs.ConfigureKeyboardLayout();
        }
    }
}
