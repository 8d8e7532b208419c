/*
 * Adds a button-only settings command that opens the application's input method configuration
 * dialog and counts its executions.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.CoreSettings
{
    internal class InputMethodCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{73FF69DE-9F34-4dca-B710-32A11130AC7F}";

        public InputMethodCommand()
           : base(CommandID,
           Resources.InputMethodName,
           Resources.InputMethodDescription,
           Resources.MainGroup,
           Resources.SubSettings)
        {
            // Marks the command as usable only from a button.
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Counted before the dialog opens, so a call counts even if opening the dialog throws.
            ExecuteCount++;

            Document.DisplayDocument.Application.Dialogs.ConfigureInputMethod();
        }
    }
}
