// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The page sets and content contexts that installed content adds, per display category.</summary>
    public class ThirdPartyContent
    {
        private readonly Dictionary<DisplayCategory, List<string>> _paths = new Dictionary<DisplayCategory, List<string>>();
        private readonly Dictionary<DisplayCategory, List<string>> _contexts = new Dictionary<DisplayCategory, List<string>>();

        public void AddDisplayPath(DisplayCategory category, string path) { Get(_paths, category).Add(path); }
        public void AddContextName(DisplayCategory category, string name) { Get(_contexts, category).Add(name); }

        public int GetDisplayPathCount(DisplayCategory category) { return Get(_paths, category).Count; }
        public string GetDisplayPath(DisplayCategory category, int index) { return Get(_paths, category)[index]; }
        public int GetContextCount(DisplayCategory category) { return Get(_contexts, category).Count; }
        public string GetContextName(DisplayCategory category, int index) { return Get(_contexts, category)[index]; }

        private static List<string> Get(Dictionary<DisplayCategory, List<string>> map, DisplayCategory category)
        {
            List<string> list;
            if (!map.TryGetValue(category, out list))
            {
                map[category] = list = new List<string>();
            }
            return list;
        }
    }
}
