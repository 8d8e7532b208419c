/*
 * Shows a dialog that collects one file name, either typed into a text box or picked through a
 * standard open-file dialog opened by the browse button. The OK button, inherited from the base
 * dialog along with Cancel, stays disabled while the text is empty. The Load handler checks the
 * initial text, which may have been set through FileName before showing, and the TextChanged
 * handler rechecks after every edit.
 */
#region Using Directives (7) 

using System;
using System.Windows.Forms;
using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.Utilities;

#endregion Using Directives 


namespace LanriNia.Communicator.Desktop
{
    /// <summary>
    /// A dialog that allows the user to specify a file name
    /// </summary>
    public class OpenFileCommandDialog : PluginUtilities.CommandDialog
    {
        #region Constructors (1) 

        /// <summary>
        /// Default constructor initializes all UI
        /// </summary>
        public OpenFileCommandDialog()
            : base()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Properties (1) 

        /// <summary>
        /// The file name
        /// </summary>
        public string FileName
        {
            get
            {
                // Returns the raw text-box content; nothing here checks that the path exists.
                return _fileNameTextBox.Text;
            }
            set
            {
                _fileNameTextBox.Text = value;
            }
        }

        #endregion Properties 

        #region Methods (5) 

        // Protected Methods (1) 

        /// <summary>
        /// Disposes of UI
        /// </summary>
        /// <param name="disposing">Indicates whether or not to dispose of managed resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Private Methods (4) 

        private void _selectFileButton_Click(object sender, EventArgs e)
        {
            if (_openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // A cancelled pick leaves the current text as it was; an accepted one raises
                // TextChanged, which updates the OK button.
                _fileNameTextBox.Text = _openFileDialog.FileName;
            }
        }

        private void OpenFileCommandDialog_Load(object sender, EventArgs e)
        {
            // Covers the case where the text was never set, so TextChanged has not yet run to
            // disable OK.
            if (_fileNameTextBox.Text.Length == 0)
            {
                _okButton.Enabled = false;
                return;
            }
            _okButton.Enabled = true;
        }

        private void _fileNameTextBox_TextChanged(object sender, EventArgs e)
        {
            _okButton.Enabled = !string.IsNullOrEmpty(_fileNameTextBox.Text);
        }

        #region Windows Form Designer generated code 

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenFileCommandDialog));
            this._selectFileButton = new System.Windows.Forms.Button();
            this._fileNameTextBox = new System.Windows.Forms.TextBox();
            this._selectFileLabel = new System.Windows.Forms.Label();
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
            // _selectFileButton
            // 
            resources.ApplyResources(this._selectFileButton, "_selectFileButton");
            this._selectFileButton.Name = "_selectFileButton";
            this._selectFileButton.UseVisualStyleBackColor = true;
            this._selectFileButton.Click += new System.EventHandler(this._selectFileButton_Click);
            // 
            // _fileNameTextBox
            // 
            resources.ApplyResources(this._fileNameTextBox, "_fileNameTextBox");
            this._fileNameTextBox.CausesValidation = false;
            this._fileNameTextBox.Name = "_fileNameTextBox";
            this._fileNameTextBox.TextChanged += new System.EventHandler(this._fileNameTextBox_TextChanged);
            // 
            // _selectFileLabel
            // 
            resources.ApplyResources(this._selectFileLabel, "_selectFileLabel");
            this._selectFileLabel.Name = "_selectFileLabel";
            // 
            // _openFileDialog
            // 
            resources.ApplyResources(this._openFileDialog, "_openFileDialog");
            // 
            // OpenFileCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._selectFileButton);
            this.Controls.Add(this._fileNameTextBox);
            this.Controls.Add(this._selectFileLabel);
            this.Name = "OpenFileCommandDialog";
            this.Load += new System.EventHandler(this.OpenFileCommandDialog_Load);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._selectFileLabel, 0);
            this.Controls.SetChildIndex(this._fileNameTextBox, 0);
            this.Controls.SetChildIndex(this._selectFileButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion 

        #endregion Methods 

        #region Fields (5) 

        /// <summary>
        /// Designer container released in Dispose; it may stay null, which Dispose checks before
        /// use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button _selectFileButton;
        private TextBox _fileNameTextBox;
        private Label _selectFileLabel;
        private OpenFileDialog _openFileDialog;

        #endregion Fields 
    }
}
