using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// A read from EEProm.
    /// </summary>
    [DataContract]
    public class EEPromEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Address and data must both be non-negative when parsed from a reply.
        /// </summary>
        [DataMember]
        private int _address;
        [DataMember]
        private int _data;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public EEPromEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 2)
        {
        }

        /// <summary>
        /// Constructor with address and data.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="address">Address.</param>
        /// <param name="data">Data.</param>
        public EEPromEventArgs(PowerBoardEvent id, bool success, int address, int data)
            : base(id, success, string.Empty, 0)
        {
            // Stored as given; negative values are not rejected on this path.
            _address = address;
            _data = data;
            _validArgs = true;
        }

        /// <summary>
        /// Get address.
        /// </summary>
        public int Address
        {
            get { return _address; }
        }

        /// <summary>
        /// Get data.
        /// </summary>
        public int Data
        {
            get { return _data; }
        }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            // A single temp is reused for both fields. The address is stored before the data is
            // checked, so a bad data value leaves the new address with false returned.
            int temp;
            if (!int.TryParse(args[0], out temp) || temp < 0)
            {
                return false;
            }
            _address = temp;
            if (!int.TryParse(args[1], out temp) || temp < 0)
            {
                return false;
            }
            // Example: "16,255" gives address 16 and data 255.
            _data = temp;
            
            return true;
        }
    }
}
