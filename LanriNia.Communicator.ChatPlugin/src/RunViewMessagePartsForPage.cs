/*
 * MessagePart is an immutable piece of text, flagged as header or body, that keeps a link to the
 * TextMessage it came from; RunViewMessagePartsForPage pairs a page name with a list of such
 * parts.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.ChatPlugin
{
    public class MessagePart
    {
        TextMessage _parrent;
        string _text;
        bool _isHeader;

        /// <summary>
        /// The parent message is stored as given; nothing here checks it for null.
        /// </summary>
        public MessagePart(string text, bool isHeader, TextMessage parentMessage)
        {
            _text = text;
            _isHeader = isHeader;
            _parrent = parentMessage;
        }
        public TextMessage Parrent
        {
            get
            {
                return _parrent;
            }
        }
        public string Text
        {
            get
            {
                return _text;
            }
        }
        public bool IsHeader
        {
            get
            {
                return _isHeader;
            }
        }
    }
    public class RunViewMessagePartsForPage
    {
        string _pageName;
        public RunViewMessagePartsForPage(string pageName)
        {
            _pageName = pageName;
        }

        List<MessagePart> _parts=new List<MessagePart>();

        /// <summary>
        /// Returns the live list, so callers fill and clear it directly; the page name is fixed at
        /// construction.
        /// </summary>
        public List<MessagePart> Parts
        {
            get
            {
                return _parts;
            }
        }
        public string PageName
        {
            get
            {
                return _pageName;
            }
        }
    }
}
