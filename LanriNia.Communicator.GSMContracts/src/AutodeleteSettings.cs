/*
 * Plain settings holder for automatic deletion: a mode, a threshold percentage and a delete
 * percentage, each stored exactly as given with no range checks.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public class AutodeleteSettings
    {
        private AutoDeleteMode _mode = AutoDeleteMode.NoAutoDelete;
        private double _tresholdPercentage = 0;
        private double _deletePercentage = 0;

        /// <summary>
        /// Defaults to NoAutoDelete with both percentages at zero, the same values the field
        /// initialisers set.
        /// </summary>
        public AutodeleteSettings()
            :this(AutoDeleteMode.NoAutoDelete, 0, 0)
        { }

        public AutodeleteSettings(AutoDeleteMode mode, double treshold, double delete)
        {
            _mode = mode;
            _tresholdPercentage = treshold;
            _deletePercentage = delete;
        }

        public AutoDeleteMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        public double TresholdPercentage
        {
            get { return _tresholdPercentage; }
            set { _tresholdPercentage = value; }
        }

        public double DeletePercentage
        {
            get { return _deletePercentage; }
            set { _deletePercentage = value; }
        }
    }
}
