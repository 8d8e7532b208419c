/*
 * Declares a command with a fixed identifier and resource texts in the conditional-statements
 * subgroup; it overrides nothing and leaves HasDialog untouched, so all behavior comes from
 * PluginCommandClass.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin.Properties;

namespace LanriNia.Communicator.VariablePlugin
{
    public class VariablePluginEndIfCommand : PluginCommandClass<VariablePluginDocument>
    {
        #region Constructors
        /// <summary>
        /// Fixed identifier handed to the base constructor together with the resource texts.
        /// </summary>
        public static string CommandID
        {
            get { return "{E00274A4-47C8-48df-AF9B-A2BAC7F0501A}"; }
        }

        public VariablePluginEndIfCommand() : base(CommandID, Resource.ENDIFCommandName, Resource.ENDIFCommandInfo, Resource.VariablePluginMainGroup, Resource.ConditionalStatementsSubGroup) {}

        #endregion
    }
}
