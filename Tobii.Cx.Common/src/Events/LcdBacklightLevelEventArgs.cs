using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// LCD backlight events args.
    /// </summary>
    [DataContract]
    public class LcdBacklightLevelEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Left at the enum's default value unless a defined level parses.
        /// </summary>
        [DataMember]
        private LcdBacklightLevel _level;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public LcdBacklightLevelEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with specified LCD backlight level.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="level">LCD backlight level.</param>
        public LcdBacklightLevelEventArgs(PowerBoardEvent id, bool success, LcdBacklightLevel level) : base(id, success, string.Empty, 1)
        {
            _level = level;
            _validArgs = true;
        }

        /// <summary>
        /// Get LCD backlight level.
        /// </summary>
        public LcdBacklightLevel Level { get { return _level; } }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            int value;
            // The single argument must be an integer.
            if (!int.TryParse(args[0], out value))
            {
                return false;
            }
            // Only numbers defined by LcdBacklightLevel are accepted.
            if (Enum.IsDefined(typeof (LcdBacklightLevel), value))
            {
                _level = (LcdBacklightLevel) Enum.ToObject(typeof (LcdBacklightLevel), value);
                return true;
            }
            // An undefined number is rejected and the level is left unchanged.
            return false;
        }
    }
}
