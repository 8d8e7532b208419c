// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>Which content packages use the high-contrast theme, as set.</summary>
    public class ThemeHandler
    {
        private readonly HashSet<string> _highContrast = new HashSet<string>();

        public bool GetUseHighContrastTheme(string contentPackageName)
        {
            return _highContrast.Contains(contentPackageName);
        }

        public void SetUseHighContrastTheme(string contentPackageName, bool use)
        {
            if (use) _highContrast.Add(contentPackageName); else _highContrast.Remove(contentPackageName);
        }
    }
}
