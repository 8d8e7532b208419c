using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.VariablePlugin.Properties;

namespace LanriNia.Communicator.VariablePlugin.Dialogs
{
    /// <summary>
    /// Edits the condition of an IF or ELSE IF command: first value, compare type, second value.
    /// </summary>
    public class IFCommandDialog : CommandDialog
    {
        private readonly TextBox _value1TextBox = new TextBox();
        private readonly ComboBox _compareTypeComboBox = new ComboBox();
        private readonly TextBox _value2TextBox = new TextBox();

        public IFCommandDialog()
        {
            ClientSize = new Size(284, 110);
            _value1TextBox.SetBounds(12, 12, 260, 20);
            _compareTypeComboBox.SetBounds(12, 38, 120, 21);
            _compareTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // In the order of compareType, so the selected index is the stored value.
            _compareTypeComboBox.Items.AddRange(new object[] { "=", ">", "<", Resource.NotEqualTo, ">=", "<=" });
            _compareTypeComboBox.SelectedIndex = 0;
            _value2TextBox.SetBounds(12, 65, 260, 20);
            Controls.AddRange(new Control[] { _value1TextBox, _compareTypeComboBox, _value2TextBox });
        }

        public string Value1
        {
            get { return _value1TextBox.Text.Trim(); }
            set { _value1TextBox.Text = value; }
        }

        public string Value2
        {
            get { return _value2TextBox.Text.Trim(); }
            set { _value2TextBox.Text = value; }
        }

        public compareType CompareType
        {
            get { return (compareType)_compareTypeComboBox.SelectedIndex; }
            set { _compareTypeComboBox.SelectedIndex = (int)value; }
        }
    }
}
