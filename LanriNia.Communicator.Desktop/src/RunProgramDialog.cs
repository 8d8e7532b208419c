/*
 * A modal form for editing the command's file name, parameters and start folder. Each property
 * reads and writes its text box directly, with no trimming or checks. The two browse buttons fill
 * the file and folder boxes from standard pickers. Editing the file name turns OK off when the
 * text is blank or whitespace, and on otherwise.
 */
using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.Desktop
{
    public class RunProgramDialog : PluginUtilities.CommandDialog
    {
        #region Data Members

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        public RunProgramDialog()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit dispose, and then the base
            // form releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void RunProgramDialog_Load(object sender, EventArgs e)
        {
        }

        private void _selectStartInFolderButton_Click(object sender, EventArgs e)
        {
            // Passing this as the owner keeps the picker modal to this dialog; Cancel leaves the
            // current text unchanged.
            if (_folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                _startInFolderTextBox.Text = _folderBrowserDialog.SelectedPath;
            }
        }

        private void _selectFileButton_Click(object sender, EventArgs e)
        {
            if (_openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                _fileNameTextBox.Text = _openFileDialog.FileName;
            }
        }

        #endregion

        #region Properties

        public string FileName
        {
            get { return _fileNameTextBox.Text; }
            set { _fileNameTextBox.Text = value; }
        }

        public string Parameters
        {
            get { return _parametersTextBox.Text; }
            set { _parametersTextBox.Text = value; }
        }

        public string StartInFolder
        {
            get { return _startInFolderTextBox.Text; }
            set { _startInFolderTextBox.Text = value; }
        }

        #endregion

        #region EventHandlers

        private void _fileNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Trimming makes a name of only spaces count as empty, so OK stays off for it.
            if (_fileNameTextBox.Text.Trim().Length == 0)
            {
                _okButton.Enabled = false;
            }
            else
            {
                _okButton.Enabled = true;
            }
        }

        #endregion

        #region Designer Code
        /// <summary>
        /// Each SetChildIndex(…, 0) call moves a control to the front, so the control set last ends
        /// up on top of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunProgramDialog));
            this._selectFileLabel = new System.Windows.Forms.Label();
            this._fileNameTextBox = new System.Windows.Forms.TextBox();
            this._parametersLabel = new System.Windows.Forms.Label();
            this._parametersTextBox = new System.Windows.Forms.TextBox();
            this._startInFolderLabel = new System.Windows.Forms.Label();
            this._startInFolderTextBox = new System.Windows.Forms.TextBox();
            this._folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this._selectFileButton = new System.Windows.Forms.Button();
            this._selectStartInFolderButton = new System.Windows.Forms.Button();
            this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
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
            // _selectFileLabel
            // 
            resources.ApplyResources(this._selectFileLabel, "_selectFileLabel");
            this._selectFileLabel.Name = "_selectFileLabel";
            // 
            // _fileNameTextBox
            // 
            resources.ApplyResources(this._fileNameTextBox, "_fileNameTextBox");
            this._fileNameTextBox.CausesValidation = false;
            this._fileNameTextBox.Name = "_fileNameTextBox";
            this._fileNameTextBox.TextChanged += new System.EventHandler(this._fileNameTextBox_TextChanged);
            // 
            // _parametersLabel
            // 
            resources.ApplyResources(this._parametersLabel, "_parametersLabel");
            this._parametersLabel.Name = "_parametersLabel";
            // 
            // _parametersTextBox
            // 
            resources.ApplyResources(this._parametersTextBox, "_parametersTextBox");
            this._parametersTextBox.Name = "_parametersTextBox";
            // 
            // _startInFolderLabel
            // 
            resources.ApplyResources(this._startInFolderLabel, "_startInFolderLabel");
            this._startInFolderLabel.Name = "_startInFolderLabel";
            // 
            // _startInFolderTextBox
            // 
            resources.ApplyResources(this._startInFolderTextBox, "_startInFolderTextBox");
            this._startInFolderTextBox.Name = "_startInFolderTextBox";
            // 
            // _selectFileButton
            // 
            resources.ApplyResources(this._selectFileButton, "_selectFileButton");
            this._selectFileButton.Name = "_selectFileButton";
            this._selectFileButton.UseVisualStyleBackColor = true;
            this._selectFileButton.Click += new System.EventHandler(this._selectFileButton_Click);
            // 
            // _selectStartInFolderButton
            // 
            resources.ApplyResources(this._selectStartInFolderButton, "_selectStartInFolderButton");
            this._selectStartInFolderButton.Name = "_selectStartInFolderButton";
            this._selectStartInFolderButton.UseVisualStyleBackColor = true;
            this._selectStartInFolderButton.Click += new System.EventHandler(this._selectStartInFolderButton_Click);
            // 
            // _openFileDialog
            // 
            resources.ApplyResources(this._openFileDialog, "_openFileDialog");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._selectStartInFolderButton);
            this.Controls.Add(this._selectFileButton);
            this.Controls.Add(this._startInFolderTextBox);
            this.Controls.Add(this._startInFolderLabel);
            this.Controls.Add(this._parametersTextBox);
            this.Controls.Add(this._parametersLabel);
            this.Controls.Add(this._fileNameTextBox);
            this.Controls.Add(this._selectFileLabel);
            this.Name = "RunProgramDialog";
            this.Load += new System.EventHandler(this.RunProgramDialog_Load);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._selectFileLabel, 0);
            this.Controls.SetChildIndex(this._fileNameTextBox, 0);
            this.Controls.SetChildIndex(this._parametersLabel, 0);
            this.Controls.SetChildIndex(this._parametersTextBox, 0);
            this.Controls.SetChildIndex(this._startInFolderLabel, 0);
            this.Controls.SetChildIndex(this._startInFolderTextBox, 0);
            this.Controls.SetChildIndex(this._selectFileButton, 0);
            this.Controls.SetChildIndex(this._selectStartInFolderButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Fields

        private Label _selectFileLabel;
        private TextBox _fileNameTextBox;
        private Label _parametersLabel;
        private TextBox _parametersTextBox;
        private Label _startInFolderLabel;
        private TextBox _startInFolderTextBox;
        private FolderBrowserDialog _folderBrowserDialog;
        private Button _selectFileButton;
        private Button _selectStartInFolderButton;
        private OpenFileDialog _openFileDialog;
        #endregion
    }
}
