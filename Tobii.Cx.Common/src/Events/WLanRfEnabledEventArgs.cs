using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// WLan RF Enabled event args.
    /// </summary>
    [DataContract]
    public class WLanRfEnabledEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// The reply value is inverted: 0 means enabled.
        /// </summary>
        [DataMember]
        private bool _enabled;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public WLanRfEnabledEventArgs(PowerBoardEvent id, bool success, string response)
            : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with specified RF enabled setting.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="enabled">RF is enabled or disabled.</param>
        public WLanRfEnabledEventArgs(PowerBoardEvent id, bool success, bool enabled)
            : base(id, success, string.Empty, 1)
        {
            _enabled = enabled;
            _validArgs = true;
        }

        /// <summary>
        /// Get RF enabled state.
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
            int value = -1;
            // Only 0 or 1 is accepted.
            if (!int.TryParse(args[0], out value) || value > 1 || value < 0)
            {
                return false;
            }

            // A failed command always reports disabled, whatever the board replied.
            if (Success == false)
            {
                _enabled = false;
            }
            else
            {
                // Inverted mapping: "0" means enabled and "1" means disabled.
                _enabled = (value == 1) ? false : true;
            }

            return true;
        }
    }
}
