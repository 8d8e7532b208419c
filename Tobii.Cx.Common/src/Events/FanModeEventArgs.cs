using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Fan mode event args.
    /// </summary>
    [DataContract]
    public class FanModeEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Left at the enum's default value unless a defined FanMode is parsed.
        /// </summary>
        [DataMember]
        private FanMode _mode;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public FanModeEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with specified fan mode.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="mode">Fan mode.</param>
        public FanModeEventArgs(PowerBoardEvent id, bool success, FanMode mode) : base(id, success, string.Empty, 1)
        {
            _mode= mode;
            _validArgs = true;
        }

        /// <summary>
        /// Get fan mode.
        /// </summary>
        public FanMode Mode
        {
            get { return _mode; }
        }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            int value;
            // The single argument must be numeric; names of enum members are not accepted.
            if (!int.TryParse(args[0], out value))
            {
                return false;
            }
            // Only exact defined values are accepted; unknown numbers make the args invalid.
            if (Enum.IsDefined(typeof (FanMode), value))
            {
                _mode = (FanMode) Enum.ToObject(typeof (FanMode), value);
                return true;
            }
            // An undefined number leaves the mode unchanged and returns false.
            return false;
        }
    }
}
