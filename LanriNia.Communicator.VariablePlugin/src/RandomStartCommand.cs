/*
 * Command registered under the variable plugin's "other" subgroup that marks the start of a random
 * section. Only its identifier and resource texts reach the base class: it overrides no Execute,
 * ShowDialog or GetDetails and leaves HasDialog at the base default.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin.Dialogs;
using LanriNia.Communicator.VariablePlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.VariablePlugin
{
    public class RandomStartCommand : PluginCommandClass<VariablePluginDocument>
    {
        #region Constants
        /// <summary>
        /// Public and static, so the identifier can be compared without creating the command.
        /// </summary>
        static public string CommandID
        {
            get { return "{4AE08880-98EF-475b-8209-23E54629DFFB}"; }
        } 
        #endregion

        #region Constructor
        public RandomStartCommand()
            : base(CommandID, LanriNia.Communicator.VariablePlugin.Properties.Resource.RandomStartCommandName, LanriNia.Communicator.VariablePlugin.Properties.Resource.RandomStartCommandInfo,
            LanriNia.Communicator.VariablePlugin.Properties.Resource.VariablePluginMainGroup, LanriNia.Communicator.VariablePlugin.Properties.Resource.SubGroupOther)
        {
        }
        #endregion
    }
}
