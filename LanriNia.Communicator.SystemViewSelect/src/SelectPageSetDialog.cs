/*
 * A Windows Forms dialog that edits the settings of SelectPageSetCommand. It covers a content
 * context picked in a chooser control, whether to select or deselect, and whether the page-set
 * path comes from a typed file path or from a global variable name. The constructor fills the
 * controls from the stored values, and the read-only properties hand the edited values back after
 * the dialog closes with OK. Radio and text-change handlers keep the matching fields enabled and
 * recompute whether OK may be pressed, using the context validity last reported by the chooser.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.UserControls;

namespace LanriNia.Communicator.SystemViewSelect
{
    public class SelectPageSetDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        /// <summary>
        /// Holds the last validity reported by the context chooser; it starts true so OK can be
        /// enabled before any report arrives.
        /// </summary>
        private bool _isContextValid = true;

        public SelectPageSetDialog(string filePath, string variableName, string contextName, bool select, SelectPageSetCommand.PathSource pathSource, IContentContextCollectionProvider contextsProvider)
        {
            InitializeComponent();

            // The chooser is populated from the provider first and only then given the stored name
            // as its selection.
            _contentContextChooserUserControl.PopulateContentContext(true, contextsProvider);
            _contentContextChooserUserControl.SelectedContentContextName = contextName;

            if (select)
            {
                _selectRadio.Checked = true;
            }
            else
            {
                _deselectRadio.Checked = true;
            }

            // A pathSource value outside the two members leaves both path radios unchecked, and
            // PathSource then reports text.
            switch (pathSource)
            {
                case SelectPageSetCommand.PathSource.text:
                    _fileRadio.Checked = true;
                    break;
                case SelectPageSetCommand.PathSource.variable:
                    _variableRadio.Checked = true;
                    break;
            }

            _variableNameTextBox.Text = variableName;
            _fileTextBox.Text = filePath;

            // Computes the OK state from the values just loaded; an empty text box gets no
            // TextChanged from this assignment, so this call still applies the empty-field rule.
            EnableOKButton();
        }

        public string ContextName
        {
            get { return _contentContextChooserUserControl.SelectedContentContextName; }
        }

        public string PageSetPath
        {
            get { return _fileTextBox.Text; }
        }

        public string VariableName
        {
            get { return _variableNameTextBox.Text; }
        }

        public bool SelectPageSet
        {
            get { return _selectRadio.Checked; }
        }

        /// <summary>
        /// Returns variable only when its radio is checked; otherwise, including when neither radio
        /// is checked, it returns text.
        /// </summary>
        public SelectPageSetCommand.PathSource PathSource
        {
            get 
            {
                if (_variableRadio.Checked)
                {
                    return SelectPageSetCommand.PathSource.variable;
                }
                return SelectPageSetCommand.PathSource.text; 
            }
        }

        /// <summary>
        /// Raised by the chooser when its context name becomes valid or invalid; the state is
        /// stored and OK is re-evaluated.
        /// </summary>
        private void _contentContextChooserUserControl_ContentContextChangedValidityEvent(bool isValid)
        {
            _isContextValid = isValid;
            EnableOKButton();
        }

        /// <summary>
        /// A chosen file replaces the text box contents, which raises TextChanged when the text
        /// differs and so updates OK.
        /// </summary>
        private void _browseListButton_Click(object sender, EventArgs e)
        {
            if (_openFileDialog.ShowDialog() ==
                System.Windows.Forms.DialogResult.OK)
            {
                _fileTextBox.Text = _openFileDialog.FileName;
            }
        }

        private void _fileRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableTextFields();
        }

        private void _variableRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableTextFields();
        }

        /// <summary>
        /// Only the field belonging to the checked path source is editable, and the browse button
        /// follows the file option.
        /// </summary>
        void EnableTextFields()
        {
            _variableNameTextBox.Enabled = _variableRadio.Checked;
            _fileTextBox.Enabled = _fileRadio.Checked;
            _browseListButton.Enabled = _fileRadio.Checked; 
        }

        private void _fileTextBox_TextChanged(object sender, EventArgs e)
        {
            EnableOKButton();
        }

        private void _variableNameTextBox_TextChanged(object sender, EventArgs e)
        {
            EnableOKButton();
        }

        /// <summary>
        /// OK is disabled when the context is invalid or when the field for the checked path source
        /// is empty; the other field may stay empty. For example, with the variable radio checked,
        /// an empty file path still leaves OK enabled.
        /// </summary>
        private void EnableOKButton()
        {
            if (!_isContextValid)
            {
                _okButton.Enabled = false;
                return; 
            }
            else if (_variableRadio.Checked && _variableNameTextBox.Text == "")
            {
                _okButton.Enabled = false;
                return;
            }
            else if (_fileRadio.Checked && _fileTextBox.Text == "")
            {
                _okButton.Enabled = false;
                return;
            }
            _okButton.Enabled = true; 
        }

        /// <summary>
        /// Container for designer-created components, disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPageSetDialog));
            this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this._fileTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._contentContextChooserUserControl = new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl();
            this._browseListButton = new System.Windows.Forms.Button();
            this._fileRadio = new System.Windows.Forms.RadioButton();
            this._variableRadio = new System.Windows.Forms.RadioButton();
            this._variableNameTextBox = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this._deselectRadio = new System.Windows.Forms.RadioButton();
            this._selectRadio = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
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
            // _openFileDialog
            // 
            resources.ApplyResources(this._openFileDialog, "_openFileDialog");
            // 
            // _fileTextBox
            // 
            resources.ApplyResources(this._fileTextBox, "_fileTextBox");
            this._fileTextBox.Name = "_fileTextBox";
            this._fileTextBox.TextChanged += new System.EventHandler(this._fileTextBox_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _contentContextChooserUserControl
            // 
            resources.ApplyResources(this._contentContextChooserUserControl, "_contentContextChooserUserControl");
            this._contentContextChooserUserControl.Name = "_contentContextChooserUserControl";
            this._contentContextChooserUserControl.SelectedContentContextName = "";
            this._contentContextChooserUserControl.ContentContextChangedValidityEvent += new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl.ContentContextChangedValidityDelegate(this._contentContextChooserUserControl_ContentContextChangedValidityEvent);
            // 
            // _browseListButton
            // 
            resources.ApplyResources(this._browseListButton, "_browseListButton");
            this._browseListButton.Name = "_browseListButton";
            this._browseListButton.UseVisualStyleBackColor = true;
            this._browseListButton.Click += new System.EventHandler(this._browseListButton_Click);
            // 
            // _fileRadio
            // 
            resources.ApplyResources(this._fileRadio, "_fileRadio");
            this._fileRadio.Name = "_fileRadio";
            this._fileRadio.TabStop = true;
            this._fileRadio.UseVisualStyleBackColor = true;
            this._fileRadio.CheckedChanged += new System.EventHandler(this._fileRadio_CheckedChanged);
            // 
            // _variableRadio
            // 
            resources.ApplyResources(this._variableRadio, "_variableRadio");
            this._variableRadio.Name = "_variableRadio";
            this._variableRadio.TabStop = true;
            this._variableRadio.UseVisualStyleBackColor = true;
            this._variableRadio.CheckedChanged += new System.EventHandler(this._variableRadio_CheckedChanged);
            // 
            // _variableNameTextBox
            // 
            resources.ApplyResources(this._variableNameTextBox, "_variableNameTextBox");
            this._variableNameTextBox.Name = "_variableNameTextBox";
            this._variableNameTextBox.TextChanged += new System.EventHandler(this._variableNameTextBox_TextChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._fileTextBox);
            this.panel1.Controls.Add(this._variableNameTextBox);
            this.panel1.Controls.Add(this._browseListButton);
            this.panel1.Controls.Add(this._variableRadio);
            this.panel1.Controls.Add(this._fileRadio);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._deselectRadio);
            this.panel2.Controls.Add(this._selectRadio);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // _deselectRadio
            // 
            resources.ApplyResources(this._deselectRadio, "_deselectRadio");
            this._deselectRadio.Name = "_deselectRadio";
            this._deselectRadio.TabStop = true;
            this._deselectRadio.UseVisualStyleBackColor = true;
            // 
            // _selectRadio
            // 
            resources.ApplyResources(this._selectRadio, "_selectRadio");
            this._selectRadio.Name = "_selectRadio";
            this._selectRadio.TabStop = true;
            this._selectRadio.UseVisualStyleBackColor = true;
            // 
            // SelectPageSetDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._contentContextChooserUserControl);
            this.Name = "SelectPageSetDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._contentContextChooserUserControl, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.OpenFileDialog _openFileDialog;
        private System.Windows.Forms.TextBox _fileTextBox;
        private System.Windows.Forms.Label label2;
        private LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl _contentContextChooserUserControl;
        private System.Windows.Forms.Button _browseListButton;
        private System.Windows.Forms.RadioButton _fileRadio;
        private System.Windows.Forms.RadioButton _variableRadio;
        private System.Windows.Forms.TextBox _variableNameTextBox;
        /// <summary>
        /// panel1 and panel2 are separate containers, so the path-source radios and the
        /// select/deselect radios each form their own mutually exclusive group.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton _selectRadio;
        private System.Windows.Forms.RadioButton _deselectRadio;

        #endregion
    }
}
