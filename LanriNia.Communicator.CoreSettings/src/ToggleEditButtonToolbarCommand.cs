/*
 * Button-only command that flips the edit button toolbar on the application's dialogs and then
 * refreshes the document's general settings toggles.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings
{
    class ToggleEditButtonToolbarCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{6980A94B-72B9-4812-AA8C-5FBB063E61C3}";

        public ToggleEditButtonToolbarCommand() : base(CommandID,
                                                       Properties.Resources.ToggleEditButtonToolbarCommandName,
                                                       Properties.Resources.ToggleEditButtonToolbarCommandDescription,
                                                       Properties.Resources.MainGroup,
                                                       Properties.Resources.GeneralOptions)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Each run inverts the current state, so two runs restore it; the toggles are updated
            // afterwards so they show the new state.
            Document.DisplayDocument.Application.Dialogs.InvertEditButtonToolbar();
            Document.UpdateGeneralSettingsToggles();
        }
    }
}
