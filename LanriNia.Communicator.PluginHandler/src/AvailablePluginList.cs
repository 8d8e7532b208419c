/*
 * Keeps plugin entries in the order they were added and gives indexed access, which
 * PluginListSerializer uses to write and rebuild the list.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.PluginHandler
{
    public class AvailablePluginList
    {
        private List<AvailablePlugin> _pluginList;
        public AvailablePluginList()
        {
            _pluginList = new List<AvailablePlugin>();
        }

        public int Count
        {
            get
            {
                return _pluginList.Count;
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the index is negative or past the end.
        /// </summary>
        public AvailablePlugin GetAt(int index)
        {
            if (index >= 0 && index < _pluginList.Count)
            {
                return _pluginList[index];
            }
            return null;
        }

        /// <summary>
        /// No null or duplicate check, so the same entry can appear twice.
        /// </summary>
        public void Add(AvailablePlugin plugin)
        {
            _pluginList.Add(plugin);
        }
    }
}
