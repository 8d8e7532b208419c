/*
 * Lets the user choose a transceiver model, COM port and enabled state for a TransceiverUnit, and
 * applies the choices to that unit in place. The model selection drives the rest: changing it
 * refills the port list and re-evaluates the manage button. UpdateUnitFromParams is the one place
 * values are written to the unit. OK, Manage and Search each call it first, so the unit can
 * already be changed before the dialog closes. Ports in the used-ports list are left out of the
 * choices.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.Utilities.SerialPort;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.IRPlugin
{
    public partial class AddEditTransceiverDialog : OKCancleDialog
    {
        private TransceiverUnit _unit;
        /// <summary>
        /// Port names held by other units; they are removed from the offered ports and passed on to
        /// the search dialog.
        /// </summary>
        private List<string> _usedPorts;

        public TransceiverUnit Unit
        {
            get { return _unit; }
        }

        public AddEditTransceiverDialog(TransceiverUnit unit, List<string> usedPorts)
        {
            InitializeComponent();
            // Both fields are set before the combo boxes are filled, because selecting a model
            // raises SelectedIndexChanged, which runs PopulateComPortBox and reads _unit and
            // _usedPorts.
            _unit = unit;
            _usedPorts = usedPorts;

            _modelTypeComboBox.Items.Clear();
            bool modelSelected = false;

            // Selects the supported model whose ModelID matches the unit's current model; if none
            // matches, the first model is chosen.
            foreach (ITransceiverModelInformation model in IRDocument.SupportedModels.Values)
            {
                _modelTypeComboBox.Items.Add(model);

                if (_unit.Model != null && _unit.Model.ModelInformation.ModelID == model.ModelID)
                {
                    _modelTypeComboBox.SelectedItem = model;
                    modelSelected = true;
                }
            }

            if (!modelSelected)
            {
                _modelTypeComboBox.SelectedIndex = 0;
            }

            _enabledCheckBox.Checked = unit.Enabled;

            // Called directly as well as from the change events, since those events fire only when
            // a value actually changes.
            PopulateComPortBox();

            EnableDisableManageButton();
        }

        private void PopulateComPortBox()
        {
            _comPortComboBox.Items.Clear();

            // Ports apply only to models that use a COM port; other models get a disabled box
            // holding a single "none" entry, with Search disabled.
            if (((ITransceiverModelInformation)_modelTypeComboBox.SelectedItem).UsesComPort)
            {
                List<string> comNames = new List<string>(CommPortEnumerator.Instance.GetPortNames());
                _comPortComboBox.Items.AddRange(comNames.Except(_usedPorts).ToArray());
                // When the unit's own port, for example COM3, is no longer among the free ports,
                // it is still added with a not-available note and selected, so the existing
                // setting stays visible.
                if (_unit.ComPort != 0 &&
                    !_comPortComboBox.Items.Contains("COM" + _unit.ComPort))
                {
                    int index = _comPortComboBox.Items.Add("COM" + _unit.ComPort + " " + Properties.IRResources.ComPortNotAvailable);
                    _comPortComboBox.SelectedIndex = index;
                    _comPortLabel.Enabled = true;
                    _comPortComboBox.Enabled = true;
                    _searchButton.Enabled = true;
                }
                else if (_comPortComboBox.Items.Count == 0)
                {
                    // With no free ports, a placeholder entry is shown, and both the box and
                    // Search are disabled.
                    _comPortComboBox.Items.Add(Properties.IRResources.NoAvailablePorts);
                    _comPortComboBox.SelectedIndex = 0;
                    _comPortLabel.Enabled = true;
                    _comPortComboBox.Enabled = false;
                    _searchButton.Enabled = false;
                }
                else
                {
                    // Index 0 is selected first so an entry is chosen even when the unit has no
                    // port yet (ComPort 0); the unit's own port is then selected when it is in the
                    // list.
                    _comPortComboBox.SelectedIndex = 0;
                    _comPortComboBox.SelectedItem = "COM" + _unit.ComPort;
                    _comPortLabel.Enabled = true;
                    _comPortComboBox.Enabled = true;
                    _searchButton.Enabled = true;
                }
            }
            else
            {
                _comPortLabel.Enabled = false;
                _comPortComboBox.Enabled = false;
                _searchButton.Enabled = false;
                _comPortComboBox.Items.Add(Properties.IRResources.None);
                _comPortComboBox.SelectedIndex = 0;
            }
        }

        private void _modelTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDisableManageButton();
            PopulateComPortBox();
        }

        private void _manageTransceiverButton_Click(object sender, EventArgs e)
        {
            // The form is disabled while the device is contacted and configured. The selected
            // values are applied first so the connection uses them.
            base.Enabled = false;
            UpdateUnitFromParams();
            if (_unit.TryToConnect())
            {
                _unit.ConfigureDevice();
            }
            else
            {
                CommunicatorMessageBox.Show(Properties.IRResources.PluginName, Properties.IRResources.ErrorStartingGewaManagement);
            }
            base.Enabled = true;
        }
        
        private void _okButton_Click(object sender, EventArgs e)
        {
            UpdateUnitFromParams();
        }

        private void UpdateUnitFromParams()
        {
            // An invalid model selection keeps the dialog open and leaves the unit unchanged.
            if (_modelTypeComboBox.SelectedItem == null ||
                !(_modelTypeComboBox.SelectedItem is ITransceiverModelInformation))
            {
                DialogResult = DialogResult.None;
                return;
            }

            ITransceiverModelInformation selectedModel = (ITransceiverModelInformation)_modelTypeComboBox.SelectedItem;
            // A port box text that ExtractPortNumber cannot handle leaves the port at 0.
            int comPort = 0;
            try
            {
                comPort = CommPortEnumerator.Instance.ExtractPortNumber(_comPortComboBox.Text);
            }
            catch { }

            // A different model replaces the model instance after disconnecting the old one. The
            // port is set along with it, so the following port check finds them equal.
            if (_unit.Model == null || _unit.Model.ModelInformation.ModelID != selectedModel.ModelID) {
                _unit.Disconnect();
                _unit.Model = selectedModel.CreateModelInstance(false);
                _unit.ComPort = comPort;
            }
            
            // A change of port alone also disconnects before switching.
            if (_unit.ComPort != comPort)
            {
                _unit.Disconnect();
                _unit.ComPort = comPort;
            }
            _unit.Enabled = _enabledCheckBox.Checked;
            // Clearing the enabled box disconnects the unit.
            if (!_unit.Enabled)
            {
                _unit.Disconnect();
            }
        }

        private void _searchButton_Click(object sender, EventArgs e)
        {
            UpdateUnitFromParams ();

            if(_unit.Model == null) {
                return;
            }
            // The search runs against the unit's model and skips the used ports. A found port only
            // updates the box text and reaches the unit on the next UpdateUnitFromParams call.
            SearchForUnitDialog searchForUnitDlg = new SearchForUnitDialog(_unit.Model, _usedPorts);

            if (searchForUnitDlg.ShowDialog() == DialogResult.OK)
            {
                _comPortComboBox.Text = "COM" + searchForUnitDlg.ComPort;
            }
        }

        private void EnableDisableManageButton()
        {
            _manageTransceiverButton.Enabled = false;
            // Manage is available only for a model with on-board storage, and only while the
            // enabled box is checked.
            if (_modelTypeComboBox.SelectedItem != null &&
                ((ITransceiverModelInformation)_modelTypeComboBox.SelectedItem).SupportsOnBoardStorage &&
                _enabledCheckBox.Checked)
            {
                _manageTransceiverButton.Enabled = true;
            }
        }

        private void _enabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableManageButton();
        }
    }
}
