using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Light sensor event args.
    /// </summary>
    [DataContract]
    public class LightSensorEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// The parsed light level is limited to 0 through 1023.
        /// </summary>
        [DataMember]
        private int _level;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public LightSensorEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with light level.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="level">Light level.</param>
        public LightSensorEventArgs(PowerBoardEvent id, bool success, int level) : base(id, success, string.Empty, 0)
        {
            // Stored without the range check that parsing applies.
            _level = level;
            _validArgs = true;
        }

        /// <summary>
        /// Get light level.
        /// </summary>
        public int Level { get { return _level; } }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            int value;
            // Values outside 0 to 1023, or non-numeric text, mark the reply invalid.
            if (!int.TryParse(args[0], out value) || value < 0 || value > 1023)
            {
                return false;
            }

            // Example: "512" stores 512; "1024" is rejected.
            _level = value;
            return true;
        }
    }
}
