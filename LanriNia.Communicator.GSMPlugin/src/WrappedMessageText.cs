/*
 * Expands a format template for one SMS message by replacing two-character tokens that start with
 * '%': %b is the message text, %f the contact name or phone number, %p a pause, and %d and %r the
 * timestamp as nice or relative text. One shared instance is created on the first read of Instance
 * and reused after that.
 */
using System;

using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.Utilities.DateTimeFormat;

namespace LanriNia.Communicator.GSMPlugin
{
    class WrappedMessageText
    {
        private static WrappedMessageText _instance;

        private WrappedMessageText()
        {
        }

        public static WrappedMessageText Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new WrappedMessageText();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Example: template "%f wrote%p%b", no contact for "+123", text "Hi", pauseOnlyNewLine
        /// false, yields "+123 wrote.", a newline, then "Hi". Each pass copies the text before the
        /// next '%', appends the token's value and continues after the token.
        /// </summary>
        public string WrapNewMessage(ISMSMessage selectedMessage, string formatText, Contacts contactCollection, bool pauseOnlyNewLine)
        {
            string messageText = formatText;
            string wrappedText = "";
            while (messageText.Length > 0)
            {
                int newIndex = messageText.IndexOf('%');
                // No '%' left, or it is the last character: the rest, including a trailing '%', is
                // copied verbatim.
                if (newIndex == -1 || newIndex == messageText.Length - 1 || messageText.Length == 1)
                {
                    wrappedText += messageText;
                    break;
                }
                char date = messageText[newIndex + 1];
                if (date == 'b')
                {
                    wrappedText += messageText.Substring(0, newIndex);
                    wrappedText += selectedMessage.Text;
                    messageText = messageText.Substring(newIndex + 2);
                }
                else if (date == 'f')
                {
                    wrappedText += messageText.Substring(0, newIndex);
                    // Falls back to the raw phone number when no contact matches it.
                    Contact contact = contactCollection.GetContactByPhoneNumber(selectedMessage.PhoneNumber);
                    if (contact != null)
                    {
                        wrappedText += contact.Name;
                    }
                    else
                    {
                        wrappedText += selectedMessage.PhoneNumber;
                    }
                    messageText = messageText.Substring(newIndex + 2);
                }
                else if (date == 'p')
                {
                    wrappedText += messageText.Substring(0, newIndex);
                    // Adds a period unless the text so far, ignoring trailing whitespace, already
                    // ends in one, or pauseOnlyNewLine asks for just the line break.
                    if (!(wrappedText.Trim().EndsWith(".") || pauseOnlyNewLine))
                    {
                        wrappedText += ".";
                    }
                    wrappedText += Environment.NewLine;
                    messageText = messageText.Substring(newIndex + 2);
                }
                else if (date == 'd')
                {
                    wrappedText += messageText.Substring(0, newIndex);
                    // The timestamp is converted to local time before formatting.
                    wrappedText += DateTimeFormatter.Instance.GetNiceDateOrTimeString(selectedMessage.TimeStamp.ToLocalTime());
                    messageText = messageText.Substring(newIndex + 2);
                }
                else if (date == 'r')
                {
                    wrappedText += messageText.Substring(0, newIndex);
                    wrappedText += DateTimeFormatter.Instance.GetRelativeDateOrTimeString(selectedMessage.TimeStamp.ToLocalTime());
                    messageText = messageText.Substring(newIndex + 2);
                }
                else
                {
                    // Unknown token: the '%' is kept and scanning resumes at the next character,
                    // so "%%b" gives "%" followed by the message text.
                    wrappedText += messageText.Substring(0, newIndex + 1);
                    messageText = messageText.Substring(newIndex + 1);
                }
            }
            return wrappedText;
        }
    }
}
