/*
 * Button-only command that ignores its properties and the document and opens the plugin's
 * configuration dialog through Plugin.ShowConfigureDialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.Commands
{
    class ShowSettings : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{636ABED6-94D2-4DB8-BE75-18046EF6935B}";

        /// <summary>
        /// The other commands here are grouped under the main group, but this one is grouped under
        /// the plugin name and a settings subgroup.
        /// </summary>
        public ShowSettings() :
            base(CommandId, Resources.FacebookSettingsCommandName, Resources.FacebookSettingsCommandDescription, Resources.FacebookPluginName, Resources.SettingsSubGroup)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            Plugin.ShowConfigureDialog();
        }
    }
}
