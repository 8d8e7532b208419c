/*
 * Flips the stored flag that controls the SkypeKit discontinued popup and saves the settings so
 * the new value is persisted.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    internal class DisableSkypeKitDiscontinuedPopupAction : PluginCommandClass<SkypeDocument>
    {
        private const string CommandId = "{3733058C-C223-443C-B70A-D9D44452D277}";

        public DisableSkypeKitDiscontinuedPopupAction()
            : base(CommandId,
                   Resources.DisableSkypeKitDiscontinuedPopupActionName,
                   Resources.DisableSkypeKitDiscontinuedPopupActionDesription,
                   Resources.MainGroupName,
                   Resources.GeneralCategory)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            base.Execute(properties);

            // Each run inverts the current value, so running the command twice restores the
            // original setting; base.Execute runs before the flip.
            SkypePluginSettings.Default.EnableSkypeKitDiscontinuedPopup = !SkypePluginSettings.Default.EnableSkypeKitDiscontinuedPopup;
            SkypePluginSettings.Default.Save();
        }
    }
}
