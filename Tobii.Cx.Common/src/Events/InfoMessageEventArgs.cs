using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Info message event args.
    /// </summary>
    [DataContract]
    public class InfoMessageEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Messages are built locally, never parsed from a board reply.
        /// </summary>
        [DataMember]
        private InfoSeverity _severity;
        /// <summary>
        /// Empty defaults apply only until the constructor runs; a null passed in replaces them.
        /// </summary>
        [DataMember]
        private string _messageKey = string.Empty;
        [DataMember]
        private string _text = string.Empty;
        [DataMember]
        private string _source = string.Empty;
        [DataMember]
        private string _description = string.Empty;

        /// <summary>
        /// Constructor with message string.
        /// </summary>
        /// <param name="messageKey"> Message key.</param>
        /// <param name="text">Message.</param>
        /// <param name="severity">Severity.</param>
        /// <param name="source">Source of message.</param>
        /// <param name="description">Description of message.</param>
        public InfoMessageEventArgs(string messageKey, string text, InfoSeverity severity, string source
            , string description)
            : base(PowerBoardEvent.InfoMessage, true, string.Empty, 0)
        {
            // The ID is always InfoMessage and Success is always true for this type.
            _messageKey = messageKey;
            _text = text;
            _severity = severity;
            _source = source;
            _description = description;
            // There is no board text to parse, so the message is always marked valid.
            _validArgs = true;
        }

        /// <summary>
        /// Constructor with message string and InfoSeverity.
        /// </summary>
        /// <param name="messageKey"> Message key.</param>
        /// <param name="text">Message.</param>
        /// <param name="severity">Severity.</param>
        public InfoMessageEventArgs(string messageKey, string text, InfoSeverity severity)
            : this(messageKey, text, severity, "", "")
        {
        }

        /// <summary>
        /// Get message key.
        /// </summary>
        public string MessageKey
        {
            get { return _messageKey; }
        }

        /// <summary>
        /// Get Info message.
        /// </summary>
        public string Text { get { return _text; } }

        /// <summary>
        /// Get severity of message.
        /// </summary>
        public InfoSeverity Severity
        {
            get { return _severity; }
        }

        /// <summary>
        /// Get source of message.
        /// </summary>
        public string Source
        {
            get { return _source; }
        }

        /// <summary>
        /// Get description of message.
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            // Never reached by a constructor here, because the base is called with an empty
            // response.
            return true;
        }
    }

}
