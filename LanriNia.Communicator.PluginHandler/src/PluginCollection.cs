/*
 * Keeps one list of plugins and returns that same list object, so changes a caller makes alter the
 * collection itself.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;



namespace LanriNia.Communicator.PluginHandler
{
    public class PluginCollection
    {
        private readonly List<IPlugin> _plugins = new List<IPlugin>();

          public List<IPlugin> GetPlugins()
          {
            return _plugins;
          }
    }
}
