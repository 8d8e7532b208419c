/*
 * A dialog that edits a RemoteControl object directly, checking names against the shared
 * Configuration. The constructor fills the name box and the unit list from the remote and the
 * configuration. On OK, a name that clashes with another remote is refused; otherwise the name,
 * and the selected unit's ID and model, are written back to the remote. Every text change
 * re-checks whether OK is enabled.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.IRPlugin
{
    /// <summary>
    /// Edits the given remote in place: its name is set in the constructor and name and unit only
    /// when OK is accepted.
    /// </summary>
    public class AddEditRemoteDialog : OKCancleDialog
    {
        private RemoteControl _remote;
        private Configuration _config;
        /// <summary>
        /// Captured before a blank name is replaced by the default, so for a new remote this is
        /// empty, and the default name gets no exemption from the duplicate check on OK.
        /// </summary>
        private string _originalName;

        private IContainer components;
        private Label _nameLabel;
        private TextBox _nameTextbox;
        private Label _transceiverLabel;
        private ComboBox _transceiverComboBox;

        public AddEditRemoteDialog(RemoteControl remoteToEdit, Configuration config)
        {
            InitializeComponent();
            this._remote = remoteToEdit;
            this._config = config;
            this._originalName = _remote.RemoteName;

            // A blank name gets the default name, then " (1)", " (2)" … until no remote has the
            // same cleaned name.
            if (_remote.RemoteName == "")
            {
                _remote.RemoteName = IRResources.DefaultNewRemoteName;
                int copyNumber = 1;
                // Worked case: with the default and the default plus " (1)" both taken, the name
                // becomes the default plus " (1)", then the default plus " (2)", which is free, so
                // the loop stops with copyNumber at 3.
                while (_config.RemoteWithSameCleanedNameExist(_remote.RemoteName))
                {
                    _remote.RemoteName = string.Format("{0} ({1})", IRResources.DefaultNewRemoteName, copyNumber);
                    copyNumber++;
                }
            }

            _nameTextbox.Text = _remote.RemoteName;

            _transceiverComboBox.Items.Clear();
            // When the remote names a unit that is no longer configured, a placeholder goes first
            // so the dialog opens on that entry rather than on a real unit.
            if (_remote.UnitName != null && _config.GetUnitByName(_remote.UnitName) == null)
            {
                _transceiverComboBox.Items.Add(IRResources.UnrecognizedUnit);
            }
            foreach (TransceiverUnit unit in _config.GetUnitListCopy())
            {
                _transceiverComboBox.Items.Add(unit);
                // UnitName is compared with UnitID, so the entry whose ID matches the remote's
                // stored unit becomes the selection.
                if (_remote.UnitName == unit.UnitID)
                {
                    _transceiverComboBox.SelectedItem = unit;
                }
            }
            // With no units and no placeholder, "None" is shown; it is not a unit, so OK then
            // leaves the remote's unit unchanged.
            if (_transceiverComboBox.Items.Count == 0)
            {
                _transceiverComboBox.Items.Add(IRResources.None);
                _transceiverComboBox.SelectedIndex = 0;
            }

            // Nothing was selected if the remote has no unit or names an unknown unit. Index 0 is
            // then either the placeholder, if one was added, or the first configured unit.
            if (_transceiverComboBox.SelectedIndex == -1)
            {
                _transceiverComboBox.SelectedIndex = 0;
            }

            // Sets the first OK state from the name shown, without waiting for a text change.
            UpdateOKButtonState();
        }

        private void _okButton_Click(object sender, System.EventArgs e)
        {
            // Renaming to the remote's own original name is allowed; any other name matching an
            // existing remote after cleaning is refused.
            if (_nameTextbox.Text != this._originalName &&
                _config.RemoteWithSameCleanedNameExist(_nameTextbox.Text))
            {
                CommunicatorMessageBox.Show(IRResources.PluginName, IRResources.RemoteAlreadyExists);
                // None keeps the dialog open after the OK click.
                DialogResult = DialogResult.None;
                return;
            }

            _remote.RemoteName = _nameTextbox.Text;

            // The placeholder and "None" entries are strings, so the cast gives null and the
            // remote keeps its previous unit and model.
            TransceiverUnit unit = _transceiverComboBox.SelectedItem as TransceiverUnit;
            if (unit != null)
            {
                _remote.UnitName = unit.UnitID;
                _remote.ModelName = unit.Model.ModelInformation.ModelID;
            }
        }

        private void _nameTextbox_TextChanged(object sender, System.EventArgs e)
        {
            UpdateOKButtonState();
        }

        private void UpdateOKButtonState()
        {
            // A disabled OK button stops a blank or whitespace-only name from ever reaching the OK
            // handler.
            if (string.IsNullOrWhiteSpace(_nameTextbox.Text))
            {
                _okButton.Enabled = false;
            }
            else
            {
                _okButton.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and texts come from the form's resources. The combo uses DropDownList style, so
        /// only the listed entries can be picked. The TextChanged wiring keeps the OK state
        /// current.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddEditRemoteDialog));
            this._nameLabel = new Label();
            this._nameTextbox = new TextBox();
            this._transceiverLabel = new Label();
            this._transceiverComboBox = new ComboBox();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _nameLabel
            // 
            resources.ApplyResources(this._nameLabel, "_nameLabel");
            this._nameLabel.Name = "_nameLabel";
            // 
            // _nameTextbox
            // 
            resources.ApplyResources(this._nameTextbox, "_nameTextbox");
            this._nameTextbox.Name = "_nameTextbox";
            this._nameTextbox.TextChanged += new System.EventHandler(this._nameTextbox_TextChanged);
            // 
            // _transceiverLabel
            // 
            resources.ApplyResources(this._transceiverLabel, "_transceiverLabel");
            this._transceiverLabel.Name = "_transceiverLabel";
            // 
            // _transceiverComboBox
            // 
            this._transceiverComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this._transceiverComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._transceiverComboBox, "_transceiverComboBox");
            this._transceiverComboBox.Name = "_transceiverComboBox";
            // 
            // AddEditRemoteDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._nameLabel);
            this.Controls.Add(this._nameTextbox);
            this.Controls.Add(this._transceiverComboBox);
            this.Controls.Add(this._transceiverLabel);
            this.Name = "AddEditRemoteDialog";
            this.Controls.SetChildIndex(this._transceiverLabel, 0);
            this.Controls.SetChildIndex(this._transceiverComboBox, 0);
            this.Controls.SetChildIndex(this._nameTextbox, 0);
            this.Controls.SetChildIndex(this._nameLabel, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
