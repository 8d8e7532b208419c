using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.VariablePlugin.Properties;

namespace LanriNia.Communicator.VariablePlugin.Dialogs
{
    /// <summary>
    /// Edits a play variable command: the variable, and whether to wait and to revert.
    /// </summary>
    public class PlayVariableCommandDialog : CommandDialog
    {
        private readonly Label _variableNameLabel = new Label();
        private readonly TextBox _variableNameTextBox = new TextBox();
        private readonly CheckBox _waitCheckBox = new CheckBox();
        private readonly CheckBox _revertCheckBox = new CheckBox();

        public PlayVariableCommandDialog()
        {
            ClientSize = new Size(284, 140);
            _variableNameLabel.Text = Resource.VariableName;
            _variableNameLabel.SetBounds(12, 12, 260, 15);
            _variableNameTextBox.SetBounds(12, 30, 260, 20);
            _waitCheckBox.Text = Resource.Wait;
            _waitCheckBox.SetBounds(12, 57, 260, 20);
            _revertCheckBox.Text = "Revert";
            _revertCheckBox.SetBounds(12, 79, 260, 20);
            Controls.AddRange(new Control[] { _variableNameLabel, _variableNameTextBox, _waitCheckBox, _revertCheckBox });
        }

        public string VariableName
        {
            get { return _variableNameTextBox.Text.Trim(); }
            set { _variableNameTextBox.Text = value; }
        }

        public bool Wait
        {
            get { return _waitCheckBox.Checked; }
            set { _waitCheckBox.Checked = value; }
        }

        public bool Revert
        {
            get { return _revertCheckBox.Checked; }
            set { _revertCheckBox.Checked = value; }
        }
    }
}
