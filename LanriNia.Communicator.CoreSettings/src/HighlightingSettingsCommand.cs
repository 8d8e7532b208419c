/*
 * Registers a settings command with CoreSettingsDocument: the base class takes a fixed ID plus
 * resource strings for name, description, group and subgroup, and Execute only forwards to the
 * application's dialogs object.
 */
using System.Collections.Generic;

using LanriNia.Communicator.Metrics;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CoreSettings.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    /// <summary>
    /// Button-only command that opens the highlighting settings dialog.
    /// </summary>
    internal class HighlightingSettingsCommand : PluginCommandClass<CoreSettingsDocument>
    {
        /// <summary>
        /// Passed to the base constructor as this command's identity.
        /// </summary>
        public const string CommandID = "{B3FBEC04-956C-41F9-A3C6-AD451811A6A7}";

        public HighlightingSettingsCommand()
           : base(CommandID,
           Resources.HighlightingSettingsCommandName,
           Resources.HighlightingSettingsCommandDescription,
           Resources.MainGroup,
           Resources.SubSettings)
        {
            // Marks the command as usable only from a button.
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // The properties argument is not read; the call reaches the dialog through the
            // document's display document and its application.
            Document.DisplayDocument.Application.Dialogs.ConfigureHighlighting();
        }
    }
}
