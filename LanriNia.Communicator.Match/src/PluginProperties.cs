/*
 * Holds game and item settings for the match plugin as plain get/set properties over private
 * fields, with no validation, events or conversions. Each property returns exactly what was last
 * assigned, or the field's initial value if nothing was.
 */
namespace LanriNia.Communicator.Match {
    using System.Windows.Forms;
    using LanriNia.Communicator.PluginBase;
    using VSCommunicatorLib;

    public class PluginProperties {
        // Game
        private int _sleeptime = 1000;
        private string _victoryPage = "";
        private string _victoryPopupPage = "";
        private bool _gameType = false;

        public string VictoryPopupPage {
            get { return _victoryPopupPage; }
            set { _victoryPopupPage = value; }
        }

        /// <summary>
        /// Backed by a field declared at the end of the class without an initializer, so it reads 0
        /// until set, unlike the "-1" default string of MatchSelectedBorderColorPluginProperty.
        /// </summary>
        public int SelectedBorderColor {
            get { return _selectedBorderColor; }
            set { _selectedBorderColor = value; }
        }

        /// <summary>
        /// Also reads 0 until set, because its backing field has no initializer.
        /// </summary>
        public int SelectedBackGroundColor {
            get { return _selectedBackGroundColor; }
            set { _selectedBackGroundColor = value; }
        }

        /// <summary>
        /// Starts at 2 from the initializer of its backing field at the end of the class.
        /// </summary>
        public int SelectedBorderThicness {
            get { return _selectedBorderThicness; }
            set { _selectedBorderThicness = value; }
        }

        public bool GameType {
            get {
                return _gameType;
            }

            set {
                _gameType = value;
            }
        }

        public string VictoryPage {
            get { return _victoryPage; }
            set { _victoryPage = value; }
        }

        public int SleepTime {
            get { return _sleeptime; }
            set { _sleeptime = value; }
        }

        // Item: Properties
        private int _backFrontColor = 0;

        public int BackFrontColor {
            get { return _backFrontColor; }
            set { _backFrontColor = value; }
        }

        private string _backFont = "";

        public string BackFont {
            get { return _backFont; }
            set { _backFont = value; }
        }

        /// <summary>
        /// Starts at 2; later values are stored without any range check.
        /// </summary>
        private int _backFontSize = 2;

        public int BackFontSize {
            get { return _backFontSize; }
            set { _backFontSize = value; }
        }

        private string _backPicture = "";

        public string BackPicture {
            get { return _backPicture; }
            set { _backPicture = value; }
        }

        private string _backText = "";

        public string BackText {
            get { return _backText; }
            set { _backText = value; }
        }

        private int _backBackGroundColor = 0;

        public int BackBackGroundColor {
            get { return _backBackGroundColor; }
            set { _backBackGroundColor = value; }
        }

        private int _selectedBackGroundColor;
        private int _selectedBorderColor;
        private int _selectedBorderThicness = 2;
    }
}
