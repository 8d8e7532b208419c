using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Shutdown temperature limits event args.
    /// </summary>
    [DataContract]
    public class ShutdownTemperatureLimitsEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Portable limit first, then mounted, from a two-argument reply.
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
        public ShutdownTemperatureLimitsEventArgs(PowerBoardEvent id, bool success, string response)
            : base(id, success, response, 2)
        {
        }

        /// <summary>
        /// Constructor with shutown limits.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="portableValue">Shutdown limit (portable)</param>
        /// <param name="mountedValue">Shutdown limit (mounted)</param>
        public ShutdownTemperatureLimitsEventArgs(PowerBoardEvent id, bool success, int portableValue, int mountedValue)
            : base(id, success, string.Empty, 0)
        {
            // Stored without checks and marked valid.
            _portableValue = portableValue;
            _mountedValue = mountedValue;
            _validArgs = true;
        }

        /// <summary>
        /// Get portable shutdown limits.
        /// </summary>
        public int PortableValue
        {
            get { return _portableValue; }
        }

        /// <summary>
        /// Get mounted shutdown limits.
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
            // The base already guarantees two args, so this guards only direct calls.
            if (args.Length == 2)
            {
                // Writes straight into the fields; a bad second value leaves the new portable
                // value set while false is returned.
                success = int.TryParse(args[0], out _portableValue) && int.TryParse(args[1], out _mountedValue);
            }
            return success;
        }
    }
}
