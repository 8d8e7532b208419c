using System.Collections.Generic;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
    /// <summary>
    /// Takes a snapshot of the page names at construction. The popup pages go to PopupNames and the
    /// other pages to PageNames, each in collection order, and later page changes are not reflected.
    /// </summary>
    public class DisplayPagesHandler
    {
        private List<string> _pageNames = new List<string>();
        private List<string> _popupNames = new List<string>();
        
        public List<string> PageNames
        {
            // Returns the stored list itself, so changes made by callers show up in this handler.
            get { return _pageNames; }
        }

        public List<string> PopupNames
        {
            get { return _popupNames; }
        }


        public DisplayPagesHandler(DisplayDocument displayDocument)
        {
            PageCollection pages = displayDocument.Display.Pages;
            for (int i = 0; i < pages.Count; i++)
            {
                Page page = pages.GetAt(i);
                if (page.IsPopup)
                    _popupNames.Add(page.Name);
                else
                    _pageNames.Add(page.Name);
            }

        }

    }
}
