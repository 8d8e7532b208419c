using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Power switch routing event args.
    /// </summary>
    [DataContract]
    public class PowerSwitchRoutingEventArgs: PowerBoardEventArgs
    {
        /// <summary>
        /// Stored as bit flags; only bits within mask 0x33 are allowed.
        /// </summary>
        [DataMember]
        private PowerSwitchRouting _routing;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public PowerSwitchRoutingEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with routing.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="routing">Routing.</param>
        public PowerSwitchRoutingEventArgs(PowerBoardEvent id, bool success, PowerSwitchRouting routing) : base(id, success, string.Empty, 0)
        {
            // Stored without the mask check and marked valid.
            _routing = routing;
            _validArgs = true;
        }

        /// <summary>
        /// Get routing.
        /// </summary>
        public PowerSwitchRouting Routing { get { return _routing; } }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            int value;
            // The single argument must be an integer.
            if(!int.TryParse(args[0], out value))
            {
                return false;
            }
            // Accepts only bits 0, 1, 4 and 5: 0x11 passes, while 0x04 fails because (0x04 & 0x33)
            // is 0.
            if((value & 0x33) == value)
            {
                // Cast directly, so any combination of the allowed bits is kept even if it is not
                // a named value.
                _routing = (PowerSwitchRouting)value;
                return true;
            }
            // Any bit outside the mask rejects the whole value.
            return false;
        }
    }
}
