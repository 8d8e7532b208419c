using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// External power events args.
    /// </summary>
    [DataContract]
    public class ExternalPowerEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// A short is used and kept in the range 0 to 2 when parsing; the value constructor does
        /// not check the range.
        /// </summary>
        [DataMember]
        private short _value;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public ExternalPowerEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with external power status.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="value">External power status</param>
        public ExternalPowerEventArgs(PowerBoardEvent id, bool success, short value) : base(id, success, string.Empty, 0)
        {
            // Stored as given; values outside 0 to 2 are not rejected on this path.
            _value = value;
            // Marked valid without the range check that parsing applies.
            _validArgs = true;
        }

        /// <summary>
        /// Get external power status.
        /// </summary>
        public short Value { get { return _value; } }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            short value;
            // Accepts only 0, 1 or 2. Non-numeric text, or a number too large for a short, fails
            // TryParse.
            if (!short.TryParse(args[0], out value) || value < 0 || value > 2)
            {
                return false;
            }

            // Assigned only after validation, so a rejected reply keeps 0.
            _value = value;
            return true;
        }
    }
}
