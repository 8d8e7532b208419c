// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System;
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The page set infos by path, as the host was given them; an unknown path gets an info with its file name.</summary>
    public class PageSetInfoProvider
    {
        private readonly Dictionary<string, PageSetInfo> _infos = new Dictionary<string, PageSetInfo>(StringComparer.OrdinalIgnoreCase);

        public void Add(PageSetInfo info)
        {
            _infos[info.Path] = info;
        }

        public PageSetInfo GetPageSetInfo(string path)
        {
            PageSetInfo info;
            if (path != null && _infos.TryGetValue(path, out info))
            {
                return info;
            }
            return new PageSetInfo { Path = path, Name = System.IO.Path.GetFileNameWithoutExtension(path ?? string.Empty) };
        }
    }
}
