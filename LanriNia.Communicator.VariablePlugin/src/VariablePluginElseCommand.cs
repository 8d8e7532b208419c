/*
 * Declares a command with a fixed identifier and resource texts in the conditional-statements
 * subgroup; it overrides nothing and leaves HasDialog untouched, so all behavior comes from
 * PluginCommandClass.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin.Properties;

namespace LanriNia.Communicator.VariablePlugin
{
    public class VariablePluginElseCommand : PluginCommandClass<VariablePluginDocument>
    {
        #region Constructors
        /// <summary>
        /// Fixed identifier handed to the base constructor together with the resource texts.
        /// </summary>
        public static string CommandID
        {
            get { return "{1B114B38-0689-4fc3-9D3E-880AC87E8590}"; }
        }

        public VariablePluginElseCommand() : base(CommandID, Resource.ELSECommandName, Resource.ELSECommandInfo, Resource.VariablePluginMainGroup, Resource.ConditionalStatementsSubGroup) {}

        #endregion
    }
}
