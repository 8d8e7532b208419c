/*
 * Lists the units held in a Configuration and lets the user add, edit or remove them, with edit
 * reachable by button or double-click. Each change runs AddEditTransceiverDialog on a new unit or
 * on a copy, checks models that don't support concurrent units for conflicts, assigns a unique ID,
 * stores the unit in the configuration and then rebuilds the list. Rows are added in the order of
 * the configuration's units, so a selected row index is used directly as the unit index in
 * GetUnitAt and RemoveUnitAt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.IRPlugin.Properties;

namespace LanriNia.Communicator.IRPlugin
{
    public partial class IRTransceiversDialog : OKCancleDialog
    {
        Configuration _config;

        public Configuration Config
        {
            get { return _config; }
        }

        public IRTransceiversDialog(Configuration config)
        {
            InitializeComponent();
            _config = config;
            UpdateTransceiverList();
            _editButton.Enabled = false;
            _removeButton.Enabled = false;
        }

        void UpdateTransceiverList()
        {
            _editButton.Enabled = false;
            _removeButton.Enabled = false;

            _transceiversList.Items.Clear();

            // The form is disabled and shows a wait cursor while the list is rebuilt, because a
            // connection is attempted for every unit along the way.
            Cursor.Current = Cursors.WaitCursor;
            this.Enabled = false;
            var unitsCopy = _config.GetUnitListCopy();
            foreach (TransceiverUnit itemInfo in unitsCopy)
            {
                // The connection attempt comes before the state is read, so the colour and status
                // text show the state after trying to connect.
                itemInfo.TryToConnect();

                // Gray covers every state except the two enabled ones, matching the disabled
                // status text below.
                Color itemColor = Color.Gray;
                if (itemInfo.State == TransceiverState.EnabledAndConnected)
                    itemColor = Color.Green;
                else if (itemInfo.State == TransceiverState.EnabledButDisconnected)
                    itemColor = Color.Red;

                var itemToAdd = new ListViewItem(itemInfo.FriendlyName);
                itemToAdd.ForeColor = itemColor;
                itemToAdd.UseItemStyleForSubItems = true;

                // The port column shows the built-in text, "COM" plus the unit's port number (e.g.
                // 3 gives "COM3"), or the none text when the model uses no COM port.
                if (itemInfo.IsBuiltin)
                    itemToAdd.SubItems.Add(IRResources.BuiltIn); // Port
                else if (itemInfo.Model.ModelInformation.UsesComPort)
                    itemToAdd.SubItems.Add("COM" + itemInfo.ComPort);
                else
                    itemToAdd.SubItems.Add(IRResources.None);

                if (itemInfo.State == TransceiverState.EnabledAndConnected)
                    itemToAdd.SubItems.Add(IRResources.ModelStateEnabledConnected);
                else if (itemInfo.State == TransceiverState.EnabledButDisconnected)
                    itemToAdd.SubItems.Add(IRResources.ModelStateEnabledDisconnected);
                else
                    itemToAdd.SubItems.Add(IRResources.ModelStateDisabled);

                _transceiversList.Items.Add(itemToAdd);
            }

            this.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        private void _transceiversList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_transceiversList.SelectedIndices.Count == 0)
            {
                _editButton.Enabled = false;
                _removeButton.Enabled = false;
                return;
            }

            // MultiSelect is off, so the first selected index is the only one.
            int index = _transceiversList.SelectedIndices[0];
            // Built-in units can't be edited or removed, so both buttons stay off for them.
            if (_config.GetUnitAt(index).IsBuiltin)
            {
                _editButton.Enabled = false;
                _removeButton.Enabled = false;
            }
            else
            {
                _editButton.Enabled = true;
                _removeButton.Enabled = true;
            }
        }

        private void _addButton_Click(object sender, EventArgs e)
        {
            TransceiverUnit unit = new TransceiverUnit();

            // The new unit is passed along with the port names already in use.
            var editDialog = new AddEditTransceiverDialog(unit, GetUsedPorts());
            if (editDialog.ShowDialog() == DialogResult.OK)
            {
                if (editDialog.Unit.Enabled)
                {
                    // Passing null as the old unit means every enabled unit of the same model
                    // counts as a conflict. On conflict the unit is still added, but disabled.
                    if (!EnsureNewUnitCanBeUsedConcurrently(editDialog.Unit, null))
                    {
                        MessageBox.Show(IRResources.ErrorMessageConflictingModels);
                        editDialog.Unit.Enabled = false;
                    }
                }
                FindUniqueIDForUnit(editDialog.Unit);
                _config.AddUnit(editDialog.Unit);
                UpdateTransceiverList();
            }
            else
            {
                // On cancel the unit is disconnected and disabled, and it is not added to the
                // configuration.
                editDialog.Unit.Disconnect();
                editDialog.Unit.Enabled = false;
            }
        }

        private void _editButton_Click(object sender, EventArgs e)
        {
            OpenUnitForEdit();
        }

        private void OpenUnitForEdit()
        {
            if (_transceiversList.SelectedIndices.Count <= 0)
                return;
            int index = _transceiversList.SelectedIndices[0];
            TransceiverUnit unitToEdit = _config.GetUnitAt(index);

            if (unitToEdit.IsBuiltin)
                return; // Not editing built in units
                        
            // The dialog works on a copy, so the stored unit stays unchanged if the edit is
            // cancelled.
            TransceiverUnit workingUnit = new TransceiverUnit(unitToEdit);

            var usedPorts = GetUsedPorts();
            // For example, if the unit is on port 3, "COM3" is removed from the list passed to the
            // dialog, so that port is not counted as taken by another unit.
            usedPorts.Remove("COM" + workingUnit.ComPort); // Remove this port from used ports list because this model will be changed

            var editDialog = new AddEditTransceiverDialog(workingUnit, usedPorts);
            if (editDialog.ShowDialog() == DialogResult.OK)
            {
                if (editDialog.Unit.Enabled)
                {
                    // The unit being edited is passed so that it is not counted as a conflict with
                    // its own replacement.
                    if(!EnsureNewUnitCanBeUsedConcurrently(editDialog.Unit, unitToEdit))
                    {
                        MessageBox.Show(IRResources.ErrorMessageConflictingModels);
                        editDialog.Unit.Enabled = false;
                    }
                }

                // The original is disconnected, then replaced at the same index so the row order
                // stays the same.
                unitToEdit.Disconnect();

                _config.RemoveUnitAt(index);
                // The ID is chosen after the old unit is removed, so its ID can be reused. For
                // example, if the old unit was "M_0", the edited unit of model M gets "M_0" again.
                FindUniqueIDForUnit(editDialog.Unit);
                _config.AddUnit(editDialog.Unit, index);
                UpdateTransceiverList();
            }
            else
            {
                editDialog.Unit.Disconnect();
                editDialog.Unit.Enabled = false;
            }
        }

        private void FindUniqueIDForUnit(TransceiverUnit newUnit)
        {
            // Collects the IDs of all existing units, so each candidate below is checked against
            // them.
            var allIDs = new HashSet<string>();
            var unitsCopy = _config.GetUnitListCopy();
            foreach (var unit in unitsCopy)
                allIDs.Add(unit.UnitID);

            // Brute force pattern search: model id + _ + x, x = 0 to 100.
            for (int x = 0; x < 100; x++)
            {
                // For example, with model ID "X" and existing IDs "X_0" and "X_1", the unit gets
                // "X_2".
                var item = newUnit.Model.ModelInformation.ModelID + "_" + x;
                if (!allIDs.Contains(item))
                {
                    newUnit.UnitID = item;
                    return;
                }
            }
            // This is reached only when "_0" to "_99" are all taken. Here the GUID follows the
            // model ID directly, with no underscore.
            newUnit.UnitID = newUnit.Model.ModelInformation.ModelID + System.Guid.NewGuid().ToString(); // Generic name
        }

        List<string> GetUsedPorts()
        {
            // Each unit's port goes in as "COM" plus its number, built-in units included.
            List<string> usedPorts = new List<string>();
            var unitsCopy = _config.GetUnitListCopy();
            foreach (var unit in unitsCopy)
                usedPorts.Add("COM" + unit.ComPort);

            // Also add the built in ones (we don't want a conflict when reinit the builtin ACC configuration)
            if (Device.Instance.Type == DeviceType.ISeries && !usedPorts.Contains("COM2"))
                usedPorts.Add("COM2");
            return usedPorts; 
        }

        private void _removeButton_Click(object sender, EventArgs e)
        {
            if (_transceiversList.SelectedIndices.Count <= 0)
                return;

            int index = _transceiversList.SelectedIndices[0];
            // The unit is disconnected before it is removed from the configuration.
            _config.GetUnitAt(index).Disconnect();
            _config.RemoveUnitAt(index);

            UpdateTransceiverList();
        }

        /// <summary>
        /// Ensures that the model with the specified ID (newUnit) can be used. If not (there is already one enabled that doesn't support concurrency) then
        /// it returns false and the Units enabled state doesn't get updated.
        /// On the other hand, if true is returned, then it just returns true.
        /// </summary>
        /// <param name="newUnit"></param>
        /// <returns></returns>
        private bool EnsureNewUnitCanBeUsedConcurrently(TransceiverUnit newUnit, TransceiverUnit oldUnit)
        {
            // Models that support concurrent units always pass. The loop below only limits models
            // that allow a single enabled unit.
            if (newUnit.Model.ModelInformation.SupportsConcurrentUnits)
                return true;
            var unitListCopy = _config.GetUnitListCopy();
            foreach (var unit in unitListCopy)
            {
                if (unit.Enabled)
                {
                    // A conflict is any other enabled unit with the same model ID. The unit equal
                    // to oldUnit is skipped, and disabled units are ignored.
                    if ((unit != oldUnit) && newUnit.Model.ModelInformation.ModelID == unit.Model.ModelInformation.ModelID)
                        return false; // there is already one enabled, return false (conflict)
                }
            }
            return true; // no others are enabled...
        }

        private void _transceiversList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking a row does the same as the Edit button, so built-in units are
            // ignored here as well.
            OpenUnitForEdit();
        }
    }
}
