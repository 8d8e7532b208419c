/*
 * Renders a contact's message history as one HTML file under the message history folder and
 * returns the file's path. SaveFormatted loads the emoticon map once and resets date tracking. It
 * then builds a header with inline CSS, one table-row string per message and a footer, and writes
 * them as lines. Each body passes through call-XML parsing, tag stripping, line-break replacement
 * and emoticon substitution. Date rows and sender names depend on the previous message, so
 * messages must be processed in list order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypeEngine.Utilities;
using LanriNia.Communicator.SkypeEngine.Properties;
using System.Text;
using System.Xml;
using System.Text.RegularExpressions;

namespace LanriNia.Communicator.SkypeEngine
{
    [Export(typeof (IMessageFormatter))]
    public class HtmlMessageFormatter : IMessageFormatter
    {
        private const string FileExtension = ".html";
        /// <summary>
        /// Emoticon images are expected in Skype\Symbols beside the executing assembly's module;
        /// the path is computed once per type.
        /// </summary>
        private static string _smilesPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), "Skype\\Symbols");
        
        private static string _smilesMappingPath = Path.Combine(_smilesPath, "mapping.txt");
        /// <summary>
        /// Holds the date of the last separator row written.
        /// </summary>
        private DateTime _prevTimestamp = DateTime.Now;
        private ISkypeUser _skypeUser;
        /// <summary>
        /// Maps emoticon text to an image path; it is filled once and kept for the instance's
        /// lifetime.
        /// </summary>
        private Dictionary<string, string> _smilesHrefs = new Dictionary<string, string>();

        [ImportingConstructor]
        public HtmlMessageFormatter(ISkypeUser skypeUser)
        {
            _skypeUser = skypeUser;
        }

        public string SaveFormatted(List<ISkypeMessage> historyList, string contactName)
        {
            InitSmiles();
            // MinValue matches no real date, so the first message of every file gets a separator
            // row, even when an earlier save ended on the same day.
            _prevTimestamp = DateTime.MinValue;
            var historyFilePath = GetHistoryFilePath(contactName);
            var content = FormatDocument(historyList);
            // Overwrites any earlier history file for the same contact.
            File.WriteAllLines(historyFilePath, content);
            return historyFilePath;
        }

        private List<string> FormatDocument(List<ISkypeMessage> historyList)
        {
            // Starting from an empty name makes the first message show its sender.
            const string separator = "";
            List<string> formattedDocument = new List<string> { GetHtmlFileHeader() };
            var prevSenderName = separator;
            foreach (var message in historyList)
            {
                // The sender name appears only when the sender changes; for senders A, A, B, names
                // show on the first and third rows.
                var formattedMessage = FormatMessage(message, (!prevSenderName.Equals(message.Sender.SkypeName)));
                formattedDocument.Add(formattedMessage);
                // A message that produced nothing, such as a non-call partlist, leaves the last
                // shown sender in place.
                if (!string.IsNullOrEmpty(formattedMessage))
                {
                    prevSenderName = message.Sender.SkypeName;
                }
            }
            formattedDocument.Add(GetHtmlFileFooter());
            return formattedDocument;
        }

        private void InitSmiles()
        {
            // Loading is skipped when the map is already filled or the mapping file is missing; in
            // the latter case emoticons stay as text.
            if (_smilesHrefs.Keys.Count > 0 || !File.Exists(_smilesMappingPath))
            {
                return;
            }
            var reader = new StreamReader(_smilesMappingPath);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // Each line is text,file; a line without a comma throws IndexOutOfRangeException,
                // and a repeated text throws from Dictionary.Add.
                var tmpArray = line.Split(',');
                _smilesHrefs.Add(tmpArray[0], _smilesPath + "\\" + tmpArray[1]);
            }
        }

        private string FormatMessage(ISkypeMessage message, bool includeSenderName)
        {
            StringBuilder formattedMessageBuilder = new StringBuilder();
            string senderFormattedString = includeSenderName
                                            ? GetSenderFormattedString(message.Sender.FullName, message.Sender.SkypeName)
                                            : "";
            // The date row is added before the body check, so a date row can appear even when the
            // message itself renders empty.
            AddDateSeparatorIfNeeded(message.Timestamp, formattedMessageBuilder);
            // Order matters: call XML becomes text first and leftover tags are stripped. CRLF
            // becomes <br> only after stripping, so it survives, and emoticon <img> tags are added
            // last so they are not stripped.
            string formattedBody = MapSmilesToHrefs(ReplaceSpecialCharacters(StripTagsRegex(ParseBody(message))));           

            if (!formattedBody.Equals(string.Empty))
            {
                // The time's spaces become &nbsp; so a value such as 3:05 PM stays on one line.
                formattedMessageBuilder
                .Append(String.Format(
                    "<tr valign=\"top\"> <td align=\"right\" width=\"15%\">{0}</td> <td><span class=\"black_text\">{1}</span></td> <td width=\"10%\"><span class=\"grey_text\">{2}</span></td> </tr>",
                    senderFormattedString, formattedBody, message.Timestamp.ToShortTimeString().Replace(" ", "&nbsp;")));
            }
            
            return formattedMessageBuilder.ToString();
        }

        private string ParseBody(ISkypeMessage message)
        {
            if (!message.Body.Contains("<partlist"))
            {
                return message.Body;
            }
            // Partlist bodies that are not call messages render empty, which drops their row.
            if (!message.IsCallMessage)
            {
                return "";
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            // Malformed XML throws XmlException out through SaveFormatted.
            doc.LoadXml(message.Body);
            XmlNodeList list = doc.SelectNodes("/partlist/part");
            XmlNodeList names = doc.SelectNodes("/partlist/part/name");
            XmlNode duration = doc.SelectSingleNode("/partlist/part/duration");
            if (list == null || names == null || list.Count == 0)
            {
                return message.Body;
            }
            // The first part's identity gives the direction: if it equals the current user name,
            // the current user started the call.
            string partName = list[0].Attributes["identity"].Value;
            string firstFormattedName = names[0].InnerText;
            // All names except the current user's full name, comma-joined; parts Me, Ann and Bob
            // give Ann,Bob.
            string otherFormattedName = string.Join(",",
                    names.Cast<XmlNode>().Select(n => n.InnerText).Where(m => !m.Equals(_skypeUser.GetCurrentUserFullName())));
            bool currentIsFrom = partName.Equals(_skypeUser.GetCurrentUserName());
            string seconds = "";
            TimeSpan time = new TimeSpan(0, 0, 0);
            if (duration != null)
            {
                seconds = duration.InnerText;
                // Duration is whole seconds: 125 prints as 00:02:05 with the c format, and
                // non-numeric text throws FormatException.
                time = new TimeSpan(0, 0, int.Parse(seconds));
            }
            if (names.Count == 0)
            {
                return message.Body;
            }
            // With two or more names, the call reads as to or from the others, showing 00:00:00
            // when no duration node exists.
            if (names.Count >= 2)
            {
                string formattedNames = otherFormattedName;
                if (partName.Equals(_skypeUser.GetCurrentUserName()))
                {
                    return string.Format(Resources.CallToDuration, formattedNames, time.ToString("c"));
                }
                else
                {
                    return string.Format(Resources.CallFromDuration, otherFormattedName, time.ToString("c"));
                }

            }
            // A one-name call without a duration is missed if someone else started it and rejected
            // if the current user did. With a duration, the raw XML is returned and its tags are
            // stripped later.
            if (!currentIsFrom && seconds == "")
            {
                return string.Format(Resources.MissedCallMessage, firstFormattedName);
            }
            if (currentIsFrom && seconds == "")
            {
                return Resources.RejectedCall;
            }
            return message.Body;
        }

        private void AddDateSeparatorIfNeeded(DateTime timestamp, StringBuilder builder)
        {
            if (timestamp.Date.Equals(_prevTimestamp.Date))
            {
                return;
            }
            // Today and Yesterday are judged against the clock at save time and prefixed to the
            // long date.
            bool isYesterday = timestamp.Date.Equals(DateTime.Now.AddDays(-1).Date);
            bool isToday = timestamp.Date.Equals(DateTime.Now.Date);
            builder.Append("<tr><td></td><td colspan=\"2\" class=\"date_box\">");
            if (isYesterday)
            {
                builder.Append(String.Format("{0} ", Resources.Yesterday));
            }
            if (isToday)
            {
                builder.Append(String.Format("{0} ", Resources.Today));
            }
            builder.Append(timestamp.ToString("D"));
            builder.Append("</td></tr>");
            // Only separator rows move this value; that is enough because only the date part is
            // compared.
            _prevTimestamp = timestamp;
        }

        private string GetSenderFormattedString(string fullName, string skypeName)
        {
            string encodedFullName = WebUtility.HtmlEncode(fullName);
            // The sender's full name is HTML-encoded; the current user's name is grey and others
            // are blue.
            if (skypeName.Equals(_skypeUser.GetCurrentUserName()))
            {
                return String.Format("<span class=\"grey_text\">{0}</span>", encodedFullName);
            }
            return String.Format("<span class=\"blue_text\">{0}</span>", encodedFullName);
        }

        private static string ReplaceSpecialCharacters(string source)
        {
            // Only CRLF pairs become <br>; a bare LF is left as it is.
            return source.Replace("&apos;", "&#39").Replace("\r\n", "<br>");
        }

        private static string StripTagsRegex(string source)
        {
            // The non-greedy match removes each tag separately, so <b>hi</b> becomes hi; a tag
            // spanning a line break is not matched.
            return Regex.Replace(source, "<.*?>", string.Empty);
        }

        private string MapSmilesToHrefs(string messageBody)
        {
            // Keys are replaced in dictionary order, so when one key contains another, the result
            // depends on that order.
            foreach (var s in _smilesHrefs.Keys)
            {
                messageBody = messageBody.Replace(s,
                                                  "<img class=\"emoticon\" src=\"" + _smilesHrefs[s] + "\"/>");
            }
            return messageBody;
        }

        private static string GetHistoryFilePath(string contactName)
        {
            //Remove characters that cannot appear in the name of a file
            string escapedContactName = AppPaths.ReplaceInvalidCharacters(contactName);
            string htmlName = escapedContactName + FileExtension;
            // Contact ann gives ann.html in the message history folder.
            return Path.Combine(AppPaths.MessageHistoryFolder, htmlName);
        }

        private static string GetHtmlFileHeader()
        {
            // Opens the table that every message row joins; GetHtmlFileFooter closes it.
            return
                String.Format("<html>" +
                "<head><meta http-equiv=\"content-type\" content=\"text-html; charset=utf-8\"></head>" + "{0}" +
                "<body>" +
                "<table border=\"0\" cellpadding=\"4\" width=\"100%\">", GetCSS());
        }

        private static string GetHtmlFileFooter()
        {
            return("</table>" +
                    "</body>" +
                    "</html>");
        }

        private static string GetCSS()
        {
            return (
                "<style type=\"text/css\">" +
                ".blue_text " +
                "{" +
                "color: blue; " +
                "font-family: \"Tahoma\";" +
                "font-size:18px;" +
                "}" +
                ".grey_text " +
                "{" +
                "color: grey; " +
                "font-family: \"Tahoma\"; " +
                "font-size:18px; " +
                "}" +
                ".black_text " +
                "{" +
                "color: black; " +
                "font-family: \"Tahoma\";" +
                "font-size:18px;" +
                "}" +
                ".date_box " +
                "{" +
                " background-color:\"white\"; " +
                "font-family: \"Tahoma\"; " +
                "font-weight: \"bold\"; " +
                "font-size:18px; " +
                "border-color:#E5E9EE;" +
                "border-top-style:solid; " +
                "border-bottom-style:solid; " +
                "border-width:1;" +
                "}" +
                ".img.emoticon" +
                "{" +
                "alignment-baseline:\"bottom\";" +
                "height=24px;" +
                "width=24px;" +
                "}" +
                "</style>");
        }
    }
}
