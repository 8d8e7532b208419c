/*
 * A setup panel for choosing an online status, with check boxes for text and picture. The status
 * box is filled from OnlineStatusProvider.Statuses, so OnlineStatus is a position in that list.
 * All three values are read live from the controls.
 */
using System.Windows.Forms;
using LanriNia.Communicator.SkypePlugin.Utilities;

namespace LanriNia.Communicator.SkypePlugin.Controls {
    public partial class SetStatusControls
        : LanriNia.Communicator.PluginBase.ButtonPropertiesUserControl {
        public bool UseText { get { return _textCheckBox.Checked; } }
        public bool UsePicture { get { return _pictureCheckBox.Checked; } }

        /// <summary>
        /// Returns -1 when nothing is selected.
        /// </summary>
        public int OnlineStatus { get { return _statusComboBox.SelectedIndex; } }

        public SetStatusControls(int status, bool useText, bool usePicture) {
            InitializeComponent();

            // The list is rebuilt in provider order, so a status index maps to the same entry in
            // both directions.
            _statusComboBox.Items.Clear();
            foreach (string name in OnlineStatusProvider.Statuses) {
                _statusComboBox.Items.Add(name);
            }
            // Must lie between -1 and the number of statuses minus one, or the combo box throws
            // ArgumentOutOfRangeException.
            _statusComboBox.SelectedIndex = status;

            _textCheckBox.Checked = useText;
            _pictureCheckBox.Checked = usePicture;
        }
    }
}
