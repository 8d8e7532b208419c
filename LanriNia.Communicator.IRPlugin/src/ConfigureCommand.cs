/*
 * Registers a plugin command under a fixed GUID, taking its name, description and group from the
 * plugin's resources, with its scope set to All; running it opens the owning IR plugin's
 * configuration dialog.
 */
using System.Collections.Generic;
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.IRPlugin
{
    internal class ConfigureCommand : PluginCommandClass<IRDocument>
    {
        public const string CommandID = "{B5F673B7-F03D-405d-942E-F99BAB440ACA}";
        public ConfigureCommand() : base(CommandID, IRResources.ConfigureCommandName, IRResources.ConfigureCommandDescription, IRResources.GroupName, IRResources.SubGeneral)
        {
            Scope = CommandScopes.All;
        }

        public override void Execute(List<IProperty> properties)
        {
            base.Plugin.ShowConfigureDialog();
        }
    }

}
