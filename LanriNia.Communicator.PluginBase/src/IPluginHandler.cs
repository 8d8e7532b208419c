using System.Collections.Generic;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Host side seen by plugins. It exposes the combined lists of all plugins, so items must be
    /// identified by ID rather than by position. Global variables are keyed by name.
    /// GetGlobalVariable returns null for an unknown name, while GetOrCreateGlobalVariable creates
    /// one instead. NotifyOtherPlugins spreads a PluginsNotifyConstants value with its parameter
    /// list, as documented on each constant.
    /// </summary>
    public interface IPluginHandler
    {
        /// <summary>
        /// Access all the plugins.
        /// </summary>
        List<IPlugin> Plugins { get; }

        /// <summary>
        /// Access all plugin commands.
        /// </summary>
        List<IPluginCommand> Commands { get; }

        /// <summary>
        /// Access all plugin button types.
        /// </summary>
        List<IPluginButtonType> ButtonTypes { get; }

        /// <summary>
        /// Access all plugin specific variables.
        /// </summary>
        List<IPluginVariable> Variables { get; }

        /// <summary>
        /// Access all plugin-specific properties configured by the user.
        /// </summary>
        List<IPluginProperty> PluginProperties { get; }

        /// <summary>
        /// Access all plugin operations.
        /// </summary>
        List<IPluginOperation> Operations { get; }

        /// <summary>
        /// Adds a new global variable that can be used and persisted by plugins.
        /// </summary>
        /// <param name="globalVariable">The global variable to add.</param>
        void AddGlobalVariable(IGlobalVariable globalVariable);

        /// <summary>
        /// Gets the global variable that has a name corresponding to <paramref name="globalVariableName"/>.
        /// </summary>
        /// <param name="globalVariableName">Name of the global variable</param>
        /// <returns>The corresponding global variable or null if node found with specified id</returns>
        IGlobalVariable GetGlobalVariable(string globalVariableName);

        /// <summary>
        /// Returns a global variable that has a name corresponding to <paramref name="globalVariableName"/> or creates
        /// a new one if the variable can't be found.
        /// </summary>
        /// <param name="globalVariableName">The name of the global variable to be returned.</param>
        /// <returns>The global variable with the specified ID.</returns>
        IGlobalVariable GetOrCreateGlobalVariable(string globalVariableName);

        /// <summary>
        /// Notify other plugins that something has occured. The additional parameters passed are listed in comments below for each notification id.
        /// </summary>
        /// <param name="notify">The notification id.</param>
        /// <param name="parameters">List with additional parameters passed to the plugins</param>
        void NotifyOtherPlugins(PluginsNotifyConstants notify, List<string> parameters);

        /// <summary>
        /// Show the configuration/settings dialog for the plugin with ID pluginId
        /// </summary>
        /// <param name="pluginId">Id of the plugin to configure</param>
        void ShowConfigure(string pluginId);
    }
}
