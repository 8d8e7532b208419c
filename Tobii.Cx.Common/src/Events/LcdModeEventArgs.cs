using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// LCD mode event args.
    /// </summary>
    [DataContract]
    public class LcdModeEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Left at the enum's default value unless a defined LcdMode parses.
        /// </summary>
        [DataMember]
        private LcdMode _mode;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public LcdModeEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with specified LCD mode.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="mode">LCD mode.</param>
        public LcdModeEventArgs(PowerBoardEvent id, bool success, LcdMode mode) : base(id, success, string.Empty, 1)
        {
            _mode = mode;
            _validArgs = true;
        }

        /// <summary>
        /// Get LCD mode.
        /// </summary>
        public LcdMode Mode { get { return _mode; } }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            int value;
            // The single argument must be a decimal integer.
            if (!int.TryParse(args[0], out value))
            {
                return false;
            }
            // Undefined numbers are rejected rather than cast.
            if (Enum.IsDefined(typeof (LcdMode), value))
            {
                _mode = (LcdMode) Enum.ToObject(typeof (LcdMode), value);
                return true;
            }
            // The mode is unchanged on rejection.
            return false;
        }
    }
}
