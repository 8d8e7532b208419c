/*
 * Holds a mutable signal level on a 0 to 5 scale and turns a level into its localized label.
 */
using LanriNia.Communicator.GSM.BetulaEngine.Properties;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.BetulaEngine
{
    internal class SignalQuality : ISignalQuality
    {
        private int _currentLevel;

        public SignalQuality(int currentLevel)
        {
            _currentLevel = currentLevel;
        }

        public int CurrentLevel => _currentLevel;

        /// <summary>
        /// The same stored value, widened to double.
        /// </summary>
        public double CurrentLevel2 => _currentLevel;

        public int MaxLevel => 5;

        public int MinLevel => 0;

        /// <summary>
        /// Works on the level passed in, not the stored one; levels outside 0..5, such as -1 or 6,
        /// give an empty string.
        /// </summary>
        public string GetSignalQualityAsString(int level)
        {
            switch (level)
            {
                case 0:
                    return Resources.SignalLevel0;
                case 1:
                    return Resources.SignalLevel1;
                case 2:
                    return Resources.SignalLevel2;
                case 3:
                    return Resources.SignalLevel3;
                case 4:
                    return Resources.SignalLevel4;
                case 5:
                    return Resources.SignalLevel5;
                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// No range check: values outside MinLevel..MaxLevel are stored as is.
        /// </summary>
        public void UpdateCurrentLevel(int newCurrentLevel)
        {
            _currentLevel = newCurrentLevel;
        }
    }
}
