/*
 * Edits one remote button's name, repeat count and learned IR data in a modal dialog, writing
 * changes straight into the RemoteButton it was given. The constructor fills the controls from the
 * button. The repeat-count combo box text is parsed back into RepeatCount when the selection
 * changes, on Test and on OK. Learning and testing go through the transceiver unit's model and are
 * enabled only while the unit reports EnabledAndConnected. OK rejects a name that another button
 * on the same remote already uses and keeps the dialog open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.IRPlugin
{
    public partial class AddEditSignalDialog : OKCancleDialog
    {
        /// <summary>
        /// Preset repeat counts shown in the combo box; the 0 (continuous) entry is not part of
        /// this array and is added separately by PopulateTransmitTimes.
        /// </summary>
        public static int[] TransmitTimesArray = new int[] { 1, 2, 3, 5, 10, 20, 40, 100 };

        private RemoteButton _button;
        private RemoteControl _remote;
        private TransceiverUnit _unit;
        /// <summary>
        /// Name as it was before any default is assigned, so an unchanged name is not reported on
        /// OK as a duplicate of itself; for a new, unnamed button every typed name differs from it
        /// and is checked.
        /// </summary>
        private string _originalName;

        public AddEditSignalDialog(RemoteButton buttonToEdit, RemoteControl remote, TransceiverUnit unit)
        {
            InitializeComponent();
            _button = buttonToEdit;
            _remote = remote;
            _unit = unit;
            _originalName = buttonToEdit.Name;

            PopulateTransmitTimes();

            // A new button gets the default name, then "default (1)", "default (2)" and so on,
            // until the remote has no button with the same cleaned name.
            if (_button.Name == "")
            {
                _button.Name = Properties.IRResources.DefaultNewSignalName;
                int i = 1;
                while (_remote.ButtonWithSameCleanedNameExist(_button.Name))
                {
                    _button.Name = string.Format("{0} ({1})", Properties.IRResources.DefaultNewSignalName, i);
                    ++i;
                }
            }

            _nameTextBox.Text = _button.Name;
            // A stored count of 0 shows as the continuous text rather than "0".
            _numTransmitComboBox.Text = GetDescriptionForTransmitTimes(_button.RepeatCount);
            if (_button.IRData != null)
            {
                _dataTextBox.Text = string.Join("", _button.IRData.Values);
            }

            UpdateButtonsState();

            // Will only be displayed if sending signal continously initially or when you've manually chosen to change it. 
            _continousNoteLabel.Visible = (_button.RepeatCount == 0);
        }

        /// <summary>
        /// Starts from the fully disabled state and enables only what the unit allows: recording
        /// needs a connection, testing also needs non-empty IR data. Each call makes a connection
        /// attempt.
        /// </summary>
        private void UpdateButtonsState()
        {
            _recordButton.Enabled = false;
            _testButton.Enabled = false;
            _transceiverMissingLabel.Visible = true;

            if (_unit != null)
            {
                _unit.TryToConnect();
                if (_unit.State == TransceiverState.EnabledAndConnected)
                {
                    _recordButton.Enabled = true;
                    _transceiverMissingLabel.Visible = false;

                    if (_button.IRData != null && _button.IRData.Values.Count != 0)
                    {
                        _testButton.Enabled = true;
                    }
                }
            }
        }

        public RemoteButton Button
        {
            get { return _button; }
        }

        public static string GetDescriptionForTransmitTimes(int times)
        {
            if (times == 0)
            {
                return Properties.IRResources.Continuously;
            }
            else
            {
                return times.ToString();
            }
        }

        private void UpdateButtonRepeatCount()
        {
            // Keeps only the digits, so "10" gives 10; text with no digits leaves an empty string,
            // TryParse fails and repeats stays 0, meaning continuous. A digit run too long for int
            // also fails and gives 0.
            string numbersText = new string(_numTransmitComboBox.Text.Where(c => char.IsDigit(c)).ToArray());

            int repeats = 0;
            Int32.TryParse(numbersText, out repeats);

            // A count above 255, for example a typed 300, is replaced by 3, and the box text is
            // reset to "3" to match.
            if (repeats < 0 || repeats > 255)
            {
                repeats = 3;
                _numTransmitComboBox.Text = repeats.ToString();
            }
            _button.RepeatCount = repeats;
        }

        private void PopulateTransmitTimes()
        {
            _numTransmitComboBox.Items.Clear();
            // The continuous entry is offered when the unit or its model is unknown, or when the
            // model supports sending continuously.
            if (_unit == null || _unit.Model == null || _unit.Model.ModelInformation.SupportsSendContinuously)
            {
                _numTransmitComboBox.Items.Add(GetDescriptionForTransmitTimes(0));
            }
            foreach (int times in TransmitTimesArray)
            {
                _numTransmitComboBox.Items.Add(GetDescriptionForTransmitTimes(times));
            }
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            // Only a changed name is checked for duplicates. Setting DialogResult to None keeps
            // the dialog open so another name can be entered, and the button is left unchanged.
            if (_nameTextBox.Text != _originalName &&
                _remote.ButtonWithSameCleanedNameExist(_nameTextBox.Text))
            {
                CommunicatorMessageBox.Show(Properties.IRResources.PluginName, Properties.IRResources.ButtonAlreadyExists);
                this.DialogResult = DialogResult.None;
            }
            else
            {
                _button.Name = _nameTextBox.Text;
                UpdateButtonRepeatCount();
            }
        }

        private void _nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // OK stays disabled while the name is empty or whitespace only.
            if (string.IsNullOrWhiteSpace(_nameTextBox.Text))
            {
                _okButton.Enabled = false;
            }
            else
            {
                _okButton.Enabled = true;
            }
        }

        private void _numTransmitComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtonRepeatCount();

            // Hide note about sending continously if that was actively chosen.
            _continousNoteLabel.Visible = (_button.RepeatCount == 0);
        }

        private void _testButton_Click(object sender, EventArgs e)
        {
            // Applies the current combo box text first so the test sends with the chosen repeat
            // count.
            UpdateButtonRepeatCount();
            
            if (_unit != null && _unit.Model != null && _unit.TryToConnect())
            {
                _button.TestSignal(_unit.Model);
            }
        }

        private void _learnButton_Click(object sender, EventArgs e)
        {
            if (_unit != null && _unit.Model != null)
            {
                // After a successful learn, the data box is refilled with each value followed by a
                // comma, and the button states are refreshed so Test becomes available.
                if (_button.LearnSignal(_unit.Model))
                {
                    _dataTextBox.Text = "";
                    foreach (var item in _button.IRData.Values)
                    {
                        _dataTextBox.Text += item + ",";
                    }

                    UpdateButtonsState();
                }
            }
        }

        private void _numTransmitComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Typing in the box hides the continuous note until a list selection shows it again
            // for a count of 0.
            _continousNoteLabel.Visible = false;
        }
    }
}
