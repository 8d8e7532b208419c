using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Handles the result of an AT command to retrieve the current signal strength
    /// </summary>
    internal class GetSignalQualityResponse : ATResponse
    {
        #region Public properties
        public int BitErrorRate
        {
            get { return _ber; }
        }

        /// <summary>
        /// Builds a new SignalQuality on each read, from the raw RSSI.
        /// </summary>
        internal SignalQuality SignalQuality
        {
            get { return new SignalQuality(_rssi); }
        }

        /// <summary>
        /// Returns false if the received signal strength indications is not known or not detectable
        /// </summary>
        public bool SignalQualityKnown
        {
            get { return _rssi != 99; }
        }

        /// <summary>
        /// Returns false if the channel bit error rate indications is not known or not detectable
        /// </summary>
        public bool BitErrorRateKnown
        {
            get { return _ber != 99; }
        }

        #endregion

        #region Private members
        /// <summary>
        /// Both start at 99 so the Known properties are false until a successful parse.
        /// </summary>
        private int _rssi = 99;
        private int _ber = 99;
        #endregion

        #region Abstract member overrides
        public override void Parse(params string[] lines)
        {
            try
            {
                string parameters = GetParameters("+CSQ: ", lines);
                int[] intparameters = ATLineParser.ParseList(parameters);

                // For "+CSQ: 18,99" RSSI is 18 and the bit error rate is unknown.
                _rssi = intparameters[0];
                _ber = intparameters[1];
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
        #endregion
    }
}
