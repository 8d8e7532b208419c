using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Forms
{
    /// <summary>
    /// Base of the program's dialogs: a fixed dialog with an OK and a Cancel button in its lower
    /// right corner. OK closes with DialogResult.OK and Cancel with DialogResult.Cancel, unless a
    /// derived dialog changes the buttons' DialogResult.
    /// </summary>
    public class OKCancleDialog : Form
    {
        protected Button _okButton;
        protected Button _cancelButton;

        public OKCancleDialog()
        {
            _okButton = new Button();
            _cancelButton = new Button();
            SuspendLayout();

            _okButton.Name = "_okButton";
            _okButton.Text = "OK";
            _okButton.Size = new Size(75, 23);
            _okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _okButton.DialogResult = DialogResult.OK;
            _okButton.UseVisualStyleBackColor = true;

            _cancelButton.Name = "_cancelButton";
            _cancelButton.Text = "Cancel";
            _cancelButton.Size = new Size(75, 23);
            _cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _cancelButton.DialogResult = DialogResult.Cancel;
            _cancelButton.UseVisualStyleBackColor = true;

            ClientSize = new Size(284, 262);
            _okButton.Location = new Point(ClientSize.Width - 168, ClientSize.Height - 35);
            _cancelButton.Location = new Point(ClientSize.Width - 87, ClientSize.Height - 35);
            Controls.Add(_okButton);
            Controls.Add(_cancelButton);

            AcceptButton = _okButton;
            CancelButton = _cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "OKCancleDialog";
            ResumeLayout(false);
        }
    }
}
