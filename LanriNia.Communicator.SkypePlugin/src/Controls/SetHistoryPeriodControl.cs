/*
 * A setup panel exposing the period chosen in its history period drop-down. The property reads and
 * writes the drop-down directly, so no separate value is stored.
 */
using LanriNia.Communicator.SkypePlugin.ButtonProperties;

namespace LanriNia.Communicator.SkypePlugin.Controls {
    public partial class SetHistoryPeriodControl : LanriNia.Communicator.PluginBase.ButtonPropertiesUserControl {
        public HistoryPeriod HistoryPeriod
        {
            get { return _historyDropDown.SelectedItem; }
            set { _historyDropDown.SelectedItem = value; }
        }

        public SetHistoryPeriodControl() {
            InitializeComponent();
        }
    }
}
