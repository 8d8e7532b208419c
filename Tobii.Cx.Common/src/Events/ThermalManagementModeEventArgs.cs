using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Thermal management mode event args.
    /// </summary>
    [DataContract]
    public class ThermalManagementModeEventArgs : PowerBoardEventArgs
    {
        [DataMember]
        private ThermalManagementMode _mode;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public ThermalManagementModeEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with Thermal management mode.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="mode">Mode.</param>
        public ThermalManagementModeEventArgs(PowerBoardEvent id, bool success, ThermalManagementMode mode) : base(id, success, string.Empty, 0)
        {
            _mode = mode;
            _validArgs = true;
        }

        /// <summary>
        /// Get Mode.
        /// </summary>
        public ThermalManagementMode Mode { get { return _mode; } }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            int value;
            if (!int.TryParse(args[0], out value))
            {
                return false;
            }
            if (Enum.IsDefined(typeof (ThermalManagementMode), value))
            {
                _mode = (ThermalManagementMode) Enum.ToObject(typeof (ThermalManagementMode), value);
                return true;
            }
            return false;
        }
    }
}
