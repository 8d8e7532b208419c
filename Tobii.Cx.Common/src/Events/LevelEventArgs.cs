using System.Globalization;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Level (volume or brightness) event args.
    /// </summary>
    [DataContract]
    public class LevelEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// A single non-negative decimal value, parsed independently of the current culture.
        /// </summary>
        [DataMember]
        private float _level;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public LevelEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with level.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="level">Level.</param>
        public LevelEventArgs(PowerBoardEvent id, bool success, float level) : base(id, success, string.Empty, 0)
        {
            // Stored without a range check and marked valid.
            _level = level;
            _validArgs = true;
        }

        /// <summary>
        /// Get level.
        /// </summary>
        public float Level { get { return _level; } }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            // AllowDecimalPoint with no sign style means "-1" fails to parse, and exponents and
            // thousands separators are rejected.
            float levelOut;
            // "0.5" parses to 0.5 whatever the machine's culture; "0,5" fails. There is no upper
            // bound.
            if (!float.TryParse(args[0], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out levelOut) || levelOut < 0.0f)
            {
                return false;
            }

            // Assigned only when valid, so a failure keeps 0.
            _level = levelOut;
            return true;
        }
    }
}
