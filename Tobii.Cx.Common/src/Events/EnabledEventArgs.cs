using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Enabled event args.
    /// </summary>
    [DataContract]
    public class EnabledEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Reply values 1 and 0 map to enabled and disabled.
        /// </summary>
        [DataMember]
        private bool _enabled;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public EnabledEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with specified enabled/disabled setting.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="enabled">Enabled or disabled.</param>
        public EnabledEventArgs(PowerBoardEvent id, bool success, bool enabled) : base(id, success, string.Empty, 1)
        {
            _enabled = enabled;
            _validArgs = true;
        }

        /// <summary>
        /// Get enabled state.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
        }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            // The -1 initial value is overwritten by TryParse; only 0 and 1 are accepted.
            int value = -1;
            if (!int.TryParse(args[0], out value) || value > 1 || value < 0)
            {
                return false;
            }

            // Mapping: "1" means enabled, "0" means disabled.
            _enabled = (value == 1);

            return true;
        }
    }
}
