using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Audio channel events args.
    /// </summary>
    [DataContract]
    public class AudioChannelEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Left at the enum's default value when parsing fails.
        /// </summary>
        [DataMember]
        private AudioChannel _channel;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public AudioChannelEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with audio channel.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="channel">Audio channel</param>
        public AudioChannelEventArgs(PowerBoardEvent id, bool success, AudioChannel channel) : base(id, success, string.Empty, 0)
        {
            // With noOfArgs 0 and an empty response the base parses nothing, so the value is set
            // here.
            _channel = channel;
            // The value is marked valid without any range check on the channel.
            _validArgs = true;
        }

        /// <summary>
        /// Get audio channel.
        /// </summary>
        public AudioChannel Channel { get { return _channel; } }

        /// <summary>
        /// Parse arguments
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            // The single argument must be a decimal integer and also a defined AudioChannel value.
            int value;
            if (!int.TryParse(args[0], out value))
            {
                return false;
            }
            // IsDefined does not accept combined flag values, so only exact member values pass.
            if (Enum.IsDefined(typeof (AudioChannel), value))
            {
                _channel = (AudioChannel) Enum.ToObject(typeof (AudioChannel), value);
                return true;
            }
            // Out-of-range numbers leave the default channel, and the args stay invalid.
            return false;
        }
    }
}
