/*
 * Plugin command whose Execute ignores its properties and opens the plugin's configuration dialog
 * through Plugin.ShowConfigureDialog. Its name, description, group and subgroup come from the
 * resource strings passed to the base constructor, which place it in the general subgroup of the
 * main group.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.GSMPlugin.Forms;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    internal class ConfigureCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{78A096FC-1FB9-426e-BC44-122FCF0C6D4F}";

        public ConfigureCommand(): 
            base(CommandID, Properties.Resources.ConfigureCommandName,
                              Properties.Resources.ConfigureCommandDescription,
                              Properties.Resources.MainGroupName,
                              Properties.Resources.GeneralCommandSubGroupName)
        {
          
        }

        public override void Execute(List<IProperty> properties)
        {
            Plugin.ShowConfigureDialog();
        }
    }
}
