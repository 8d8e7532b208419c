// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The pages of the page set and the one on screen.</summary>
    public class Display : IDisplay
    {
        private readonly PageCollection _pages;
        private readonly Dictionary<string, string> _pluginPropertyValues = new Dictionary<string, string>();

        public Display()
        {
            _pages = new PageCollection(this);
        }

        public Page ActivePage { get; set; }
        public PageCollection Pages { get { return _pages; } }

        public DisplayButton GetButtonFromID(int id)
        {
            for (int i = 0; i < _pages.Count; i++)
            {
                var button = _pages.GetAt(i).DisplayObjects.GetObjectByID(id) as DisplayButton;
                if (button != null)
                {
                    return button;
                }
            }
            return null;
        }

        /// <summary>
        /// A plug-in property's value for a page, as set by SetPluginPropertyValue; else the value set
        /// for all pages (page ""); else the default.
        /// </summary>
        public string GetPluginPropertyValue(string pluginPropertyId, string pageName, string defaultValue)
        {
            string value;
            return _pluginPropertyValues.TryGetValue(pageName + "\n" + pluginPropertyId, out value)
                || _pluginPropertyValues.TryGetValue("\n" + pluginPropertyId, out value) ? value : defaultValue;
        }

        public void SetPluginPropertyValue(string pluginPropertyId, string pageName, string value)
        {
            _pluginPropertyValues[pageName + "\n" + pluginPropertyId] = value;
        }
    }
}
