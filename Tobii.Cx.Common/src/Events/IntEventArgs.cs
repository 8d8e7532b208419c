using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Int event args.
    /// </summary>
    [DataContract]
    public class IntEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Holds any int, with no range limit.
        /// </summary>
        [DataMember]
        private int _value;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public IntEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with value.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="value">Value.</param>
        public IntEventArgs(PowerBoardEvent id, bool success, int value) : base(id, success, string.Empty, 0)
        {
            // Stored and marked valid without checks.
            _value = value;
            _validArgs = true;
        }

        /// <summary>
        /// Get value.
        /// </summary>
        public int Value { get { return _value; } }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            int value;
            // The length check is redundant after the base count check but guards direct calls;
            // any int is accepted.
            if (args.Length > 0 && int.TryParse(args[0], out value))
            {
                _value = value;
                return true;
            }
            // Non-numeric text leaves 0 and returns false.
            return false;
        }
    }
}
