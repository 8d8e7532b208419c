/*
 * Routes log messages to whatever handlers subscribe to LogFactoryEvent: RaiseLogEvent wraps its
 * arguments in a LogItem, which records the time and thread at creation, and passes it to the
 * subscribers, while LogItem.ToString flattens an item into one tab-separated line.
 */
using System;
using System.Text;

namespace LanriNia.Communicator.GSMContracts
{
    /// <summary>
    /// LogFactory class is used for logging purposes.
    /// </summary>
    public static class LogFactory
    {
        public delegate void LogFactoryEventHandler(LogItem logItem);
        private static LogFactoryEventHandler _logger;

        public static void RaiseLogEvent(string source, string message, string details, LogLevel level)
        {
            // With no subscribers nothing is allocated and the message is dropped.
            if (_logger != null)
            {
                LogItem item = new LogItem(source, message, details, level);
                // Handlers run synchronously on the caller's thread in subscription order; an
                // exception from one propagates to the caller and skips the rest.
                _logger(item);
            }
        }

        public static event LogFactoryEventHandler LogFactoryEvent
        {
            add
            {
                _logger += value;
            }
            remove
            {
                _logger -= value;
            }
        }
    }

    /// <summary>
    /// LogItem class is used internally by LogFactory.
    /// </summary>
    public class LogItem
    {
        private string _source;
        private string _message;
        private string _details;
        private LogLevel _logLevel;
        private DateTime _timeStamp;
        private int _threadId;

        public LogItem(string source, string message, string details, LogLevel logLevel)
        {
            _source = source;
            _message = message;
            _details = details;
            _logLevel = logLevel;
            _timeStamp = DateTime.Now;
            // Both stamps are taken here, so they describe the thread and moment of the
            // RaiseLogEvent call, not of the handler.
            _threadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
        }

        public string Message
        {
            get { return _message; }
        }

        public string Details
        {
            get { return _details; }
        }

        public string Source
        {
            get { return _source; }
        }

        public LogLevel LogLevel
        {
            get { return _logLevel; }
        }

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
        }

        public int TreadID
        {
            get { return _threadId; }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // The level is written as its numeric value, and the timestamp below uses the current
            // culture's default format.
            sb.Append((int)_logLevel);
            sb.Append("\t");
            sb.Append(_threadId);
            sb.Append("\t");
            sb.Append(_timeStamp.ToString());
            sb.Append("\t");
            sb.Append(_source);
            sb.Append("\t");
            sb.Append(_message);

            if (!string.IsNullOrEmpty(_details))
            {
                sb.Append("\t["); 
                // Only Environment.NewLine sequences become spaces, keeping the item on one line;
                // on Windows "a\r\nb" becomes "a b" while a lone "\n" is left as it is.
                string d = _details.Replace(System.Environment.NewLine, " ");
                sb.Append(d);
                sb.Append("]");
            }

            return sb.ToString();
        }
    }
}
