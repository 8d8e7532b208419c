using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Fan speed event args.
    /// </summary>
    [DataContract]
    public class FanSpeedEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Speed in rpm, non-negative when parsed.
        /// </summary>
        [DataMember]
        private int _speedRpm;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public FanSpeedEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with specified fan speed.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="speedRpm">Speed (rpm).</param>
        public FanSpeedEventArgs(PowerBoardEvent id, bool success, int speedRpm) : base(id, success, string.Empty, 0)
        {
            // Stored without a range check and marked valid.
            _speedRpm = speedRpm;
            _validArgs = true;
        }

        /// <summary>
        /// Get fan speed.
        /// </summary>
        public int SpeedRpm
        {
            get { return _speedRpm; }
        }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            int value;
            // Negative speeds are rejected; there is no upper bound.
            if (!int.TryParse(args[0], out value) || value < 0)
            {
                return false;
            }
            
            // Set only after validation, so a rejected reply leaves 0.
            _speedRpm = value;

            return true;
            
        }
    }
}
