/*
 * Turns a raw rssi reading into a quality level from 0 to 5 and a fraction of the -111 to -51 dBm
 * span for ISignalQuality. Both views first map rssi to dBm as -113 + 2·rssi. An rssi of 99 gives
 * -1 as the level and 0 as the fraction.
 */
using System;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.ATLib
{
    class SignalQuality : ISignalQuality
    {
        /// <summary>
        /// min possible quality level
        /// </summary>
        public const int MinSignalQualityLevel = 0;

        /// <summary>
        /// max possible quality level
        /// </summary>
        public const int MaxSignalQualityLevel = 5;

        public const int UnknownSignalQualityLevel = -1;

        private const int minDBm = -111;
        private const int maxDBm = -51;

        int _rssi;
        internal SignalQuality(int rssi)
        {

            _rssi = rssi;
        }

        #region ISignalQuality Members
        private int dBmOfRssi(int rssi)
        {
            // max range for measurement
            if (rssi == 99)
            {
                throw new ArgumentException();
            }
            // E.g. rssi 20 gives -113 + 40 = -73 dBm, and rssi 31 gives -51.
            return (-113 + (2 * rssi));
        }

        private int QualityLevel(int dBm)
        {

            // Thresholds fall 15 dBm at a time from -51: -51, -66, -81, -96 and -111 map to levels
            // 5 down to 1. For example, -73 first passes at i = 2 (-81), giving level 3, and
            // anything below -111 gives 0.
            for (int i = 0; i < MaxSignalQualityLevel; i++)
            {
                if (dBm >= maxDBm - ((i * 15)))
                {
                    return MaxSignalQualityLevel - i;
                }
            }
            return MinSignalQualityLevel;
        }

        public int MinLevel
        {
            get { return MinSignalQualityLevel; }
        }

        public string GetSignalQualityAsString(int level)
        {
            return string.Empty;
        }

        public int MaxLevel
        {
            get { return MaxSignalQualityLevel; }
        }

        public int CurrentLevel
        {
            get
            {
                if (_rssi == 99)
                    return UnknownSignalQualityLevel;
                try
                {
                    return QualityLevel(dBmOfRssi(_rssi));
                }
                catch (Exception)
                {
                    return UnknownSignalQualityLevel;
                }
            }
        }

        #endregion

        #region ISignalQuality Members


        public double CurrentLevel2
        {
            get
            {
                if (_rssi == 99)
                    return 0;
                try
                {
                    int dBm = dBmOfRssi(_rssi);
                    // Scales linearly over the 60 dBm span, e.g. -73 dBm gives 38 / 60 ≈ 0.63 and
                    // rssi 31 gives exactly 1. Nothing is clamped, so rssi 0 (-113 dBm) gives a
                    // slightly negative value.
                    return ((double)(dBm - minDBm) / (double)(maxDBm - minDBm));
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        #endregion
    }
}
