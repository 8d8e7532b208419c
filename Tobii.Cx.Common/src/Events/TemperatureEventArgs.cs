using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Temperature event args.
    /// </summary>
    [DataContract]
    public class TemperatureEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Board temperature comes first in the reply, then chassis temperature.
        /// </summary>
        [DataMember]
        private int _boardTemperature;
        [DataMember]
        private int _chassiTemperature;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public TemperatureEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 2)
        {
        }
        /// <summary>
        /// Constructor with board and chassi temperature data.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="boardTemperature">Board temperature.</param>
        /// <param name="chassiTemperature">Chassi temperature.</param>
        public TemperatureEventArgs(PowerBoardEvent id, bool success, int boardTemperature, int chassiTemperature)
            : base(id, success, string.Empty, 0)
        {
            // Stored as given and marked valid.
            _boardTemperature = boardTemperature;
            _chassiTemperature = chassiTemperature;
            _validArgs = true;
        }

        /// <summary>
        /// Get board temperature.
        /// </summary>
        public int BoardTemperature
        {
            get { return _boardTemperature; }
        }

        /// <summary>
        /// Get chassi temperature.
        /// </summary>
        public int ChassiTemperature
        {
            get { return _chassiTemperature; }
        }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            int boardTemp;
            // Both values are parsed into locals before being stored, so a failure keeps both at
            // 0.
            if (!int.TryParse(args[0], out boardTemp))
            {
                return false;
            }

            int chassiTemp;
            // Any int is accepted, including negatives.
            if (!int.TryParse(args[1], out chassiTemp))
            {
                return false;
            }

            // Example: "41,35" stores board 41 and chassis 35.
            _boardTemperature = boardTemp;
            _chassiTemperature = chassiTemp;

            return true;
        }
    }
}
