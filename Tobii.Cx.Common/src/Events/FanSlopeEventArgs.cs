using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Fan slope event args.
    /// </summary>
    [DataContract]
    public class FanSlopeEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// The portable and mounted slopes come in that order from a two-argument reply.
        /// </summary>
        [DataMember]
        private int _portableValue;
        [DataMember]
        private int _mountedValue;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public FanSlopeEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 2)
        {
        }
        
        /// <summary>
        /// Constructor with value and mounted slopes.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="portableValue">Fan slope (portable)</param>
        /// <param name="mountedValue">Fan slope (mounted)</param>
        public FanSlopeEventArgs(PowerBoardEvent id, bool success, int portableValue, int mountedValue)
            : base(id, success, string.Empty, 0)
        {
            // Stored without checks and marked valid.
            _portableValue = portableValue;
            _mountedValue = mountedValue;
            _validArgs = true;
        }

        /// <summary>
        /// Get portable slope.
        /// </summary>
        public int PortableValue
        {
            get { return _portableValue; }
        }

        /// <summary>
        /// Get mounted slope.
        /// </summary>
        public int MountedValue
        {
            get { return _mountedValue; }
        }

        /// <summary>
        /// Parse arguments
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            bool success = false;
            // The base already guarantees two args, so this check only guards direct calls.
            if (args.Length == 2)
            {
                // Parses straight into the fields; if the second parse fails, the portable value
                // stays set while the method returns false.
                success = int.TryParse(args[0], out _portableValue) && int.TryParse(args[1], out _mountedValue);
            }
            return success;
        }
    }
}
