/*
 * Turns an HTML message body into plain text in two steps. It first cuts out the text between the
 * first <body> and </body> tags when both are found in that order, then strips anything shaped
 * like a tag with a regular expression.
 */
using System;
using System.Text.RegularExpressions;

namespace LanriNia.Communicator.EmailEngine.MessageFormatter
{
    public class EasyMailMessageFormatter : IMessageFormatter
    {
        public string GetPlainText(string messageBody)
        {
            string htmlStrippedText = GetHtmlBodyText(messageBody);
            return StripTagsRegexCompiled(htmlStrippedText);
        }

        private static string GetHtmlBodyText(string messageBody)
        {
            // The match is case-insensitive but only for the exact "<body>" text; a tag with
            // attributes is not matched, and the whole input is kept. A null body throws at
            // IndexOf.
            int bodyStart = messageBody.IndexOf("<body>", StringComparison.OrdinalIgnoreCase);
            int bodyEnd = messageBody.IndexOf("</body>", StringComparison.OrdinalIgnoreCase);
            
            if(bodyStart >= 0 && bodyEnd > 0 && bodyStart < bodyEnd)
            {
                // For "<html><body><p>Hi</p></body></html>", bodyStart is 6 and bodyEnd is 21.
                // Remove(21) keeps "<html><body><p>Hi</p>", and Remove(0, 12) drops everything
                // through the opening tag (6 being its length), leaving "<p>Hi</p>".
                string innerBody = messageBody.Remove(bodyEnd).Remove(0, bodyStart + 6);
                return innerBody;
            }
            return messageBody;
        }

        private static string StripTagsRegexCompiled (string source)
        {
            // The lazy pattern removes each tag on its own, so "<p>Hi</p>" becomes "Hi". Because .
            // skips line breaks, a tag split across lines is left as is, and entities such as
            // &amp; are not decoded.
            var re = new Regex("<.*?>", RegexOptions.Compiled);
            return  re.Replace(source,string.Empty);
        }
    }
}
