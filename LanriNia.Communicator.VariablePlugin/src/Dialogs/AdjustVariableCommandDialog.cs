using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.VariablePlugin.Properties;

namespace LanriNia.Communicator.VariablePlugin.Dialogs
{
    /// <summary>
    /// Edits an adjust variable command: the variable, the adjust type and the value.
    /// </summary>
    public class AdjustVariableCommandDialog : CommandDialog
    {
        private readonly Label _variableNameLabel = new Label();
        private readonly TextBox _variableNameTextBox = new TextBox();
        private readonly ComboBox _adjustTypeComboBox = new ComboBox();
        private readonly TextBox _adjustValueTextBox = new TextBox();

        public AdjustVariableCommandDialog()
        {
            ClientSize = new Size(284, 130);
            _variableNameLabel.Text = Resource.VariableName;
            _variableNameLabel.SetBounds(12, 12, 260, 15);
            _variableNameTextBox.SetBounds(12, 30, 260, 20);
            _adjustTypeComboBox.SetBounds(12, 57, 120, 21);
            _adjustTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // In the order of AdjustType, so the selected index is the stored value.
            _adjustTypeComboBox.Items.AddRange(new object[] { Resource.AppendText, "+", "-", "/", "*" });
            _adjustTypeComboBox.SelectedIndex = (int)AdjustType.Plus;
            _adjustValueTextBox.SetBounds(12, 84, 260, 20);
            Controls.AddRange(new Control[] { _variableNameLabel, _variableNameTextBox, _adjustTypeComboBox, _adjustValueTextBox });
        }

        public string VariableName
        {
            get { return _variableNameTextBox.Text.Trim(); }
            set { _variableNameTextBox.Text = value; }
        }

        public string Adjustvalue
        {
            get { return _adjustValueTextBox.Text; }
            set { _adjustValueTextBox.Text = value; }
        }

        public AdjustType AdjustType
        {
            get { return (AdjustType)_adjustTypeComboBox.SelectedIndex; }
            set { _adjustTypeComboBox.SelectedIndex = (int)value; }
        }
    }
}
