/*
 * A dialog that edits a target file name, a variable name and an ordered list of target folders.
 * Folders are added and edited through AddFolderDialog. The properties read and write the controls
 * directly, so the list box is the only store of the folders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.Desktop.Forms
{
    public partial class RunProgramWithVariableDialog : CommandDialog
    {
        public RunProgramWithVariableDialog()
        {
            InitializeComponent();
        }

        public string TargetFileName
        {
            get
            {
                return _targetFileNameTextBox.Text;
            }
            set
            {
                _targetFileNameTextBox.Text = value;
            }
        }

        public string VariableName
        {
            get
            {
                return _vaiableNameTextBox.Text;
            }
            set
            {
                _vaiableNameTextBox.Text = value;
            }
        }

        public IEnumerable<string> TargetFolders
        {
            get
            {
                // Cast is deferred, so the sequence reflects the list box contents at the time it
                // is enumerated, not at the time of the call.
                return _targetFoldersListBox.Items.Cast<string>();
            }
            set
            {
                FillItemsList(value);
            }
        }

        public override bool ValidateForm()
        {
            // A whitespace-only file name still passes, and the variable name is not checked.
            return !string.IsNullOrEmpty(_targetFileNameTextBox.Text) &&
                _targetFoldersListBox.Items.Count > 0;
        }

        private void AddFolderButtonClick(object sender, EventArgs e)
        {
            using (var addFolderDialog = new AddFolderDialog())
            {
                if (addFolderDialog.ShowDialog() == DialogResult.OK)
                {
                    // Duplicates are not checked, so the same path can be added twice.
                    _targetFoldersListBox.Items.Add(addFolderDialog.FolderPath);
                }
            }
        }

        private void RemoveFolderButtonClick(object sender, EventArgs e)
        {
            var selectedItem = _targetFoldersListBox.SelectedItem;
            if (selectedItem != null)
            {
                _targetFoldersListBox.Items.Remove(selectedItem);
            }
        }

        private void FillItemsList(IEnumerable<string> items)
        {
            // Clears the list first so that it holds exactly the given items, in their given
            // order.
            _targetFoldersListBox.Items.Clear();
            foreach (var item in items)
            {
                _targetFoldersListBox.Items.Add(item);
            }
        }

        private void EditFolderButtonClick(object sender, EventArgs e)
        {
            var selectedItem = _targetFoldersListBox.SelectedItem;
            if (selectedItem != null)
            {
                using (var addFolderDialog = new AddFolderDialog())
                {
                    addFolderDialog.FolderPath = selectedItem.ToString();
                    if (addFolderDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The index is read after the nested dialog closes, and the entry is
                        // replaced in place so it keeps its position.
                        var selectedIndex = _targetFoldersListBox.SelectedIndex;
                        _targetFoldersListBox.Items[selectedIndex]=addFolderDialog.FolderPath;
                    }
                }
            }
        }
    }
}
