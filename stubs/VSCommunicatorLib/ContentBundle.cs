// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>An installed content bundle: the plug-in it brings and its system page sets.</summary>
    public class ContentBundle
    {
        private readonly List<SystemPageSet> _systemPageSets = new List<SystemPageSet>();

        public string PluginPath { get; set; }

        public int SystemPageSetCount { get { return _systemPageSets.Count; } }

        public SystemPageSet GetSystemPageSetAt(int index)
        {
            return _systemPageSets[index];
        }

        public void AddSystemPageSet(SystemPageSet pageSet)
        {
            _systemPageSets.Add(pageSet);
        }
    }
}
