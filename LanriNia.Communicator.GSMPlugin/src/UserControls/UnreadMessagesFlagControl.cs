/*
 * Exposes three button settings through two check boxes and a text box: hiding when there are no
 * new messages, whether to update the button text, and that text. The text box and the insert
 * button are enabled only while text updating is checked, and the insert button puts the token
 * "%n" at the caret.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    public partial class UnreadMessagesFlagControl : ButtonPropertiesUserControl
    {
        public UnreadMessagesFlagControl()
        {
            InitializeComponent();            
        }

        private void _updateButtonTextCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Also fires when UpdateButtonText sets a different value, keeping both controls in
            // step with the box.
            this._buttonText.Enabled = this._updateButtonTextCheck.Checked;
            this._numberOfMessageButton.Enabled = this._updateButtonTextCheck.Checked;
        }

        private void _numberOfMessageButton_Click(object sender, EventArgs e)
        {
            InsertText("%n", this._buttonText);
        }

        public bool HideButtonWhenNoNewMessages
        {
            get { return this._hideButtonCheck.Checked; }
            set { this._hideButtonCheck.Checked = value; }
        }
        public string ButtonText
        {
            get { return this._buttonText.Text; }
            set { this._buttonText.Text = value; }
        }
        public bool UpdateButtonText
        {
            get { return this._updateButtonTextCheck.Checked; }
            set { this._updateButtonTextCheck.Checked = value; }
        }
        
        /// <summary>
        /// Replaces the current selection with text and puts the caret after it: for "New messages"
        /// with selection start 4 and length 8, inserting "%n" gives "New %n" with the caret at 6.
        /// </summary>
        private void InsertText(string text, TextBox textBox)
        {
            string textBefore = textBox.Text.Substring(0, textBox.SelectionStart);
            string textAfter = textBox.Text.Substring(textBox.SelectionStart + textBox.SelectionLength);
            int positionAferInsertion = textBox.SelectionStart;
            textBox.Text = textBefore + text + textAfter;
            textBox.SelectionLength = 0;
            textBox.SelectionStart = positionAferInsertion + text.Length;
        }
    }
}
