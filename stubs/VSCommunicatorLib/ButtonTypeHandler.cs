// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System;

namespace VSCommunicatorLib
{
    public interface IButtonTypeHandler
    {
        void UpdateButtonsByType(string buttonTypeId);
    }

    /// <summary>
    /// Redraws the buttons of a button type. The host does it by asking the plug-in that owns the
    /// type to draw each such button (ScriptDialog.UpdateButtonType); here the request is passed on
    /// to whoever listens (the host example).
    /// </summary>
    public class ButtonTypeHandler : IButtonTypeHandler
    {
        /// <summary>The document whose pages are looked at; set by the document.</summary>
        public DisplayDocument Document { get; set; }

        public event Action<string> UpdateRequested;

        public void UpdateButtonsByType(string buttonTypeId)
        {
            var handler = UpdateRequested;
            if (handler != null) handler(buttonTypeId);
        }

        /// <summary>Whether any page of the document has a button of the type.</summary>
        public bool HasButtonType(string buttonTypeId)
        {
            if (Document == null) return false;
            var pages = Document.Display.Pages;
            for (int i = 0; i < pages.Count; i++)
            {
                if (pages.GetAt(i).GetButtonCountByType(buttonTypeId) > 0) return true;
            }
            return false;
        }
    }
}
