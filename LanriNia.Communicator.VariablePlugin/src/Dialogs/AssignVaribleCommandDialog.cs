using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.VariablePlugin.Properties;

namespace LanriNia.Communicator.VariablePlugin.Dialogs
{
    /// <summary>
    /// Edits an assign variable command: the variable, its value, whether it is kept between
    /// sessions and whether it is only set when it does not exist yet.
    /// </summary>
    public class AssignVaribleCommandDialog : CommandDialog
    {
        private readonly Label _variableNameLabel = new Label();
        private readonly TextBox _variableNameTextBox = new TextBox();
        private readonly Label _variableValueLabel = new Label();
        private readonly TextBox _variableValueTextBox = new TextBox();
        private readonly CheckBox _persistentCheckBox = new CheckBox();
        private readonly CheckBox _initializationOnlyCheckBox = new CheckBox();

        public AssignVaribleCommandDialog()
        {
            ClientSize = new Size(284, 180);
            _variableNameLabel.Text = Resource.VariableName;
            _variableNameLabel.SetBounds(12, 12, 260, 15);
            _variableNameTextBox.SetBounds(12, 30, 260, 20);
            _variableValueLabel.Text = "Value:";
            _variableValueLabel.SetBounds(12, 57, 260, 15);
            _variableValueTextBox.SetBounds(12, 75, 260, 20);
            _persistentCheckBox.Text = "Persistent";
            _persistentCheckBox.SetBounds(12, 102, 260, 20);
            _initializationOnlyCheckBox.Text = "Initialization only";
            _initializationOnlyCheckBox.SetBounds(12, 124, 260, 20);
            Controls.AddRange(new Control[] { _variableNameLabel, _variableNameTextBox, _variableValueLabel, _variableValueTextBox, _persistentCheckBox, _initializationOnlyCheckBox });
        }

        public string VariableName
        {
            get { return _variableNameTextBox.Text.Trim(); }
            set { _variableNameTextBox.Text = value; }
        }

        public string VariableValue
        {
            get { return _variableValueTextBox.Text; }
            set { _variableValueTextBox.Text = value; }
        }

        public bool Persistent
        {
            get { return _persistentCheckBox.Checked; }
            set { _persistentCheckBox.Checked = value; }
        }

        public bool VariableInitializationOnly
        {
            get { return _initializationOnlyCheckBox.Checked; }
            set { _initializationOnlyCheckBox.Checked = value; }
        }
    }
}
