using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Text event args.
    /// </summary>
    [DataContract]
    public class TextEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// The reply text is taken as is, with no parsing.
        /// </summary>
        [DataMember]
        private string _text = string.Empty;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public TextEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with text.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="text">Text.</param>
        public TextEventArgs(PowerBoardEvent id, string text) : base(id, true, string.Empty, 0)
        {
            _text = text;
            _validArgs = true;
        }

        /// <summary>
        /// Get text.
        /// </summary>
        public string Text { get { return _text; } }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            // A reply containing a comma splits into more than one argument and fails the count
            // check before this runs, so stored text never contains a comma.
            _text = args[0];
            return true;
        }
    }
}
