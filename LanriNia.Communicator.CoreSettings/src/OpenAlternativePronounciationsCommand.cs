/*
 * Declares a settings command for CoreSettingsDocument whose constructor hands a fixed ID and
 * resource texts to the base class, and whose Execute opens a dialog through the application's
 * dialogs object.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    /// <summary>
    /// Button-only command that opens the alternative pronunciations dialog.
    /// </summary>
    internal class OpenAlternativePronounciationsCommand : PluginCommandClass<CoreSettingsDocument>
    {
        /// <summary>
        /// Given to the base constructor as the command's identity.
        /// </summary>
        public const string CommandID = "{EEB8E750-DDE8-4D6F-8FA7-BE4515648EC8}";

        public OpenAlternativePronounciationsCommand()
           : base(CommandID,
           Resources.OpenAlternativePronounciationsCommandName,
           Resources.OpenAlternativePronounciationsCommandDescription,
           Resources.MainGroup,
           Resources.SubSettings)
        {
            // Marks the command as usable only from a button.
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Ignores the properties argument and reaches the dialog through
            // Document.DisplayDocument.Application.
            Document.DisplayDocument.Application.Dialogs.OpenAlternativePronounciations();
        }
    }
}
