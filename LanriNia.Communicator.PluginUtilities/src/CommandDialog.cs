/*
 * Base OK/Cancel dialog that shows a caller-set title and refuses to close with OK while
 * ValidateForm returns false.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.PluginUtilities
{
    public partial class CommandDialog : OKCancleDialog
    {
        private string _dialogText = "";

        public CommandDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copied into the window title only when the form loads, so it must be set before the
        /// dialog is shown. Later changes leave the title as it was.
        /// </summary>
        public string DialogText
        {
            get { return _dialogText; }
            set { _dialogText = value; }
        }

        private void CommandDialog_Load(object sender, EventArgs e)
        {
            Text = _dialogText;
        }

        /// <summary>Whether the entries allow closing with OK; a dialog with required entries overrides it.</summary>
        public virtual bool ValidateForm()
        {
            return true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only an OK close is checked; Cancel or any other result closes without validation.
            // Setting Cancel keeps the dialog open so the entries can be corrected.
            if (DialogResult == DialogResult.OK && !ValidateForm())
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

    }
}
