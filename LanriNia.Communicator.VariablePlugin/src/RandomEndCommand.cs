/*
 * Command registered under the variable plugin's "other" subgroup that marks the end of a random
 * section. It supplies only its identifier, name, description and groups to the base class. It
 * overrides no behavior and does not set HasDialog, so the base class defaults apply.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin.Dialogs;
using LanriNia.Communicator.VariablePlugin.Properties;

namespace LanriNia.Communicator.VariablePlugin
{
    public class RandomEndCommand : PluginCommandClass<VariablePluginDocument>
    {
        #region Constants
        /// <summary>
        /// Public and static, so other code can match this identifier without an instance.
        /// </summary>
        static public string CommandID
        {
            get {return "{E2DF4F7B-882C-4d70-9C74-1689BB32F667}}";}
        } 

        #endregion

        #region Constructor
        public RandomEndCommand()
            : base(CommandID, LanriNia.Communicator.VariablePlugin.Properties.Resource.RandomEndCommandName, LanriNia.Communicator.VariablePlugin.Properties.Resource.RandomEndCommandInfo,
            LanriNia.Communicator.VariablePlugin.Properties.Resource.VariablePluginMainGroup, LanriNia.Communicator.VariablePlugin.Properties.Resource.SubGroupOther)
        {
        }
        #endregion
    }
}
