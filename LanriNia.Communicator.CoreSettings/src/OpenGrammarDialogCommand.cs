/*
 * Adds a button-only command that asks the application's dialogs to open the grammar configuration
 * when run. The property list passed to Execute is not read.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    internal class OpenGrammarDialogCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{FA5AA64C-3FF1-44BA-9B53-0FE21FC69101}";

        public OpenGrammarDialogCommand()
            : base(CommandID, Resources.OpenGrammarDialogCommandName, Resources.OpenGrammarDialogCommandDescription, Resources.MainGroup, Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.DisplayDocument.Application.Dialogs.ConfigureGrammar();
        }
    }
}
