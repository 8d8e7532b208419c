using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Fan control temperature event args.
    /// </summary>
    [DataContract]
    public class FanControlTemperatureEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// The four thresholds arrive in reply order: portable on, portable off, mounted on,
        /// mounted off.
        /// </summary>
        [DataMember]
        private int _fanOnTemperaturePortable;
        [DataMember]
        private int _fanOffTemperaturePortable;
        [DataMember]
        private int _fanOnTemperatureMounted;
        [DataMember]
        private int _fanOffTemperatureMounted;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public FanControlTemperatureEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 4)
        {
        }

        /// <summary>
        /// Constructor with fan control temperatures.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="fanOnTemperaturePortable">Fan on temperature (portable)</param>
        /// <param name="fanOffTemperaturePortable">Fan off temperature (portable)</param>
        public FanControlTemperatureEventArgs(PowerBoardEvent id, bool success, int fanOnTemperaturePortable, int fanOffTemperaturePortable)
            : base(id, success, string.Empty, 0)
        {
            // This constructor sets only the portable thresholds; the mounted ones stay 0.
            _fanOnTemperaturePortable = fanOnTemperaturePortable;
            _fanOffTemperaturePortable = fanOffTemperaturePortable;
            // Marked valid even though the mounted thresholds were not supplied.
            _validArgs = true;
        }

        /// <summary>
        /// Get fan on temperature (portable).
        /// </summary>
        public int FanOnTemperaturePortable
        {
            get { return _fanOnTemperaturePortable; }
        }

        /// <summary>
        /// Get fan off temperature (portable).
        /// </summary>
        public int FanOffTemperaturePortable
        {
            get { return _fanOffTemperaturePortable; }
        }

        /// <summary>
        /// Get fan on temperature (mounted).
        /// </summary>
        public int FanOnTemperatureMounted
        {
            get { return _fanOnTemperatureMounted; }
        }

        /// <summary>
        /// Get fan off temperature (mounted).
        /// </summary>
        public int FanOffTemperatureMounted
        {
            get { return _fanOffTemperatureMounted; }
        }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            // Every field is parsed into a local first, so a failure part way leaves all stored
            // values at 0.
            int onPortable;
            if (!int.TryParse(args[0], out onPortable))
            {
                return false;
            }

            int offPortable;
            if (!int.TryParse(args[1], out offPortable))
            {
                return false;
            }

            int onMounted;
            if (!int.TryParse(args[2], out onMounted))
            {
                return false;
            }

            // No ordering between on and off thresholds is enforced; any integers are accepted.
            int offMounted;
            if (!int.TryParse(args[3], out offMounted))
            {
                return false;
            }

            // Committed only after all four parsed, e.g. "45,40,50,45" stores on 45/off 40
            // portable and 50/45 mounted.
            _fanOnTemperaturePortable = onPortable;
            _fanOffTemperaturePortable = offPortable;
            _fanOnTemperatureMounted = onMounted;
            _fanOffTemperatureMounted = offMounted;

            return true;
        }
    }
}
