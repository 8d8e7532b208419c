// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The host's HTML window, shown on a button: which file it shows and where.</summary>
    public class HTMLButtonHandler
    {
        public DisplayButton Button { get; private set; }
        public string HtmlFilePath { get; private set; }

        public bool IsShowingHtmlWindow()
        {
            return HtmlFilePath != null;
        }

        /// <summary>Scrolling the HTML window is the host's screen work; nothing to do here.</summary>
        public void ScrollHTMLWindowUp()
        {
        }

        public void ScrollHTMLWindowDown()
        {
        }

        public void SetHtmlFilePath(DisplayButton button, string filePath, bool refresh)
        {
            Button = button;
            HtmlFilePath = filePath;
        }
    }
}
