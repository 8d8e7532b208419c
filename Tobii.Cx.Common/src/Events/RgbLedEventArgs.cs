using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// RGB led event args.
    /// </summary>
    [DataContract]
    public class RgbLedEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// The LED selector and its state come from one five-argument reply.
        /// </summary>
        [DataMember]
        private RgbLedId _leds;
        [DataMember]
        private RgbLedState _ledState;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public RgbLedEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 5)
        {
        }

        /// <summary>
        /// Constructor with leds and ledState.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="leds">Leds.</param>
        /// <param name="ledState">Led state.</param>
        public RgbLedEventArgs(PowerBoardEvent id, bool success, RgbLedId leds, RgbLedState ledState) : base(id, success, string.Empty, 0)
        {
            // Stored as given and marked valid.
            _leds = leds;
            _ledState = ledState;
            _validArgs = true;
        }

        /// <summary>
        /// Get leds.
        /// </summary>
        public RgbLedId Leds { get { return _leds; } }
        
        /// <summary>
        /// Get led state.
        /// </summary>
        public RgbLedState LedState { get { return _ledState; } }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            // Argument order: LED selector, R, G, B, I.
            int value;
            if (!int.TryParse(args[0], out value) || value < 0)
            {
                return false;
            }
            byte r;
            // A byte is never below 0, so the range here is 0 to 255, enforced by TryParse.
            if (!byte.TryParse(args[1], out r) || r < 0)
            {
                return false;
            }
            byte g;
            if (!byte.TryParse(args[2], out g) || g < 0)
            {
                return false;
            }
            byte b;
            if (!byte.TryParse(args[3], out b) || b < 0)
            {
                return false;
            }
            byte i;
            if (!byte.TryParse(args[4], out i) || i < 0)
            {
                return false;
            }

            // Only bits 0 and 1 may be set, so selectors 0 to 3 pass and 4 fails.
            if ((value & 3) == value)
            {
                _leds = (RgbLedId) value;
            }
            else
            {
                // Rejects the selector after the colours parsed, leaving the colour fields
                // unchanged.
                return false;
            }
            // The colour bytes are written only after the selector passes.
            _ledState.R = r;
            _ledState.G = g;
            _ledState.B = b;
            _ledState.I = i;

            return true;
        }
    }
}
