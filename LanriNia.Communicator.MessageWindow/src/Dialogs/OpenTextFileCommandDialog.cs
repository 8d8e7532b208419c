/*
 * Dialog for choosing a file name, which can be typed into the text box or picked in an open-file
 * dialog that starts in the user's Personal folder. FileName reads and writes the text box
 * directly. The OK button follows the text length through TextChanged and is enabled only while
 * the box holds at least one character.
 */
#region

using System;
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Properties;

#endregion

namespace LanriNia.Communicator.MessageWindow.Dialogs
{
    public class OpenTextFileCommandDialog : PluginUtilities.CommandDialog
    {
        public OpenTextFileCommandDialog() { InitializeComponent(); }
        /// <summary>
        /// FileName is the raw text of the text box. Setting it to a different text raises
        /// TextChanged, which re-evaluates the OK button.
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileNameTextBox.Text;
            }
            set
            {
                _fileNameTextBox.Text = value;
            }
        }

        private void _selectFileBtn_Click(object sender, EventArgs e)
        {
            // The start folder is set again on every click of the select button.
            openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            DialogResult result = openFileDialog1.ShowDialog();
            // Cancelling the picker leaves the text box as it was. Choosing a file writes its full
            // path into the box, which enables OK.
            if (result == DialogResult.OK)
            {
                _fileNameTextBox.Text = openFileDialog1.FileName;
            }
        }

        private void _fileNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Empty text disables OK. Any character, even a single space, enables it.
            if (_fileNameTextBox.Text.Length == 0)
            {
                _okButton.Enabled = false;
            }
            else
            {
                _okButton.Enabled = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenTextFileCommandDialog));
            this.label1 = new System.Windows.Forms.Label();
            this._selectFileBtn = new System.Windows.Forms.Button();
            this._fileNameTextBox = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _selectFileBtn
            // 
            resources.ApplyResources(this._selectFileBtn, "_selectFileBtn");
            this._selectFileBtn.Name = "_selectFileBtn";
            this._selectFileBtn.UseVisualStyleBackColor = true;
            this._selectFileBtn.Click += new System.EventHandler(this._selectFileBtn_Click);
            // 
            // _fileNameTextBox
            // 
            resources.ApplyResources(this._fileNameTextBox, "_fileNameTextBox");
            this._fileNameTextBox.Name = "_fileNameTextBox";
            this._fileNameTextBox.TextChanged += new System.EventHandler(this._fileNameTextBox_TextChanged);
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // OpenTextFileCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._fileNameTextBox);
            this.Controls.Add(this._selectFileBtn);
            this.Controls.Add(this.label1);
            this.Name = "OpenTextFileCommandDialog";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._selectFileBtn, 0);
            this.Controls.SetChildIndex(this._fileNameTextBox, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// InitializeComponent never assigns components, so Dispose finds it null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button _selectFileBtn;
        private TextBox _fileNameTextBox;
        private OpenFileDialog openFileDialog1;
    }
}
