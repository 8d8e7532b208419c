// Replacement for the MSHTML document COM class: writes HTML and gives the body's text, tags stripped and entities decoded (compiled into 052 beside its mshtml interfaces).
namespace mshtml
{
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;

    public interface IHTMLDocument
    {
    }

    public class HTMLDocument : IHTMLDocument2
    {
        private readonly StringBuilder _html = new StringBuilder();

        public IHTMLElement body
        {
            get { return new HTMLBody(_html.ToString()); }
        }

        public void write(params object[] psarray)
        {
            foreach (object part in psarray)
                _html.Append(part);
        }

        private class HTMLBody : IHTMLElement
        {
            public HTMLBody(string html)
            {
                string text = Regex.Replace(html, @"<(head|script|style)\b.*?</\1\s*>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
                text = Regex.Replace(text, @"\s+", " ");
                text = Regex.Replace(text, @"<(br|/p|/div|/tr|/li|/h\d)\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
                text = Regex.Replace(text, "<[^>]*>", string.Empty);
                innerText = WebUtility.HtmlDecode(text).Trim();
            }

            public string innerText { get; set; }
        }
    }
}
