using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// LCD suspend allowed event args.
    /// </summary>
    [DataContract]
    public class LcdSuspendAllowedEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Reply "1" allows suspend and "0" forbids it.
        /// </summary>
        [DataMember]
        private bool _allowed;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public LcdSuspendAllowedEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with suspend allowed or not.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="allowed">Suspend allowed or not.</param>
        public LcdSuspendAllowedEventArgs(PowerBoardEvent id, bool success, bool allowed) : base(id, success, string.Empty, 0)
        {
            _allowed = allowed;
            _validArgs = true;
        }

        /// <summary>
        /// Get suspend allowed.
        /// </summary>
        public bool SuspendAllowed { get { return _allowed; } }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            int allowedInt;
            // Only 0 and 1 are accepted; any other integer or text fails.
            if (!int.TryParse(args[0], out allowedInt) || allowedInt < 0 || allowedInt > 1)
            {
                return false;
            }
            // Example: "1" gives true and "0" gives false.
            _allowed = (allowedInt == 1 ? true : false);
            return true;
        }
    }
}
