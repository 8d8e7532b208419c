using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// LCD backlight level args.
    /// </summary>
    [DataContract]
    public class LcdBacklightLevelParametersEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Replaced as a whole only when all four arguments parse, so a failure keeps the previous
        /// value.
        /// </summary>
        [DataMember]
        private LcdBacklightLevelParameters _parameters;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public LcdBacklightLevelParametersEventArgs(PowerBoardEvent id, bool success, string response)
            : base(id, success, response, 4)
        {
        }

        /// <summary>
        /// Constructor with specified LCD backlight level parameters.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="parameters">LcdBacklightLevelParameters.</param>
        public LcdBacklightLevelParametersEventArgs(PowerBoardEvent id, bool success, LcdBacklightLevelParameters parameters)
            : base(id, success, string.Empty, 0)
        {
            // Stored as given and marked valid without checks.
            _parameters = parameters;
            _validArgs = true;
        }

        /// <summary>
        /// Get LCD backlight level parameters.
        /// </summary>
        public LcdBacklightLevelParameters Parameters
        {
            get { return _parameters; }
        }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            // Built in a local so that a failure part way leaves _parameters untouched.
            LcdBacklightLevelParameters parameters = new LcdBacklightLevelParameters();

            int value;
            if (!int.TryParse(args[0], out value))
            {
                return false;
            }
            // The first argument must be a defined LcdBacklightLevel value.
            if (!Enum.IsDefined(typeof (LcdBacklightLevel), value))
            {
                return false;
            }
            parameters.Level = (LcdBacklightLevel)Enum.ToObject(typeof(LcdBacklightLevel), value);

            byte temp;
            // The second and third arguments must fit in a byte, 0 to 255; for example "300"
            // fails.
            if (!byte.TryParse(args[1], out temp))
            {
                return false;
            }
            byte temp2;
            if (!byte.TryParse(args[2], out temp2))
            {
                return false;
            }

            // value is reused for the fourth argument, which must be non-negative; the level has
            // already been taken from it.
            if (!int.TryParse(args[3], out value) || value < 0)
            {
                return false;
            }

            // Argument order: level, A, B, M.
            parameters.A = temp;
            parameters.B = temp2;
            parameters.M = value;

            // Committed only after every argument is validated.
            _parameters = parameters;
            return true;
        }
    }
}
