using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.VariablePlugin.Dialogs
{
    /// <summary>
    /// Edits the text of a remark command.
    /// </summary>
    public class RemarkCommandDialog : CommandDialog
    {
        private readonly TextBox _remarkTextBox = new TextBox();

        public RemarkCommandDialog()
        {
            ClientSize = new Size(284, 130);
            _remarkTextBox.Multiline = true;
            _remarkTextBox.SetBounds(12, 12, 260, 70);
            Controls.Add(_remarkTextBox);
        }

        public string Remark
        {
            get { return _remarkTextBox.Text; }
            set { _remarkTextBox.Text = value; }
        }
    }
}
