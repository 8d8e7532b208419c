/*
 * Dialog that asks for a variable name, built on the shared OK/Cancel command dialog, with OK
 * disabled whenever the name box is empty. The text box's TextChanged handler re-checks this on
 * every edit, and the constructor checks once more after filling in the initial name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cursor=System.Windows.Forms.Cursor;

namespace LanriNia.Communicator.PluginUtilities.Forms
{
    public class CopyToVariableDialog : CommandDialog
    {
        private IContainer components;
        private Label label1;
        protected TextBox _variableNameTextBox;

        /// <summary>
        /// With no name given, the box starts empty and OK starts disabled.
        /// </summary>
        public CopyToVariableDialog() : this(string.Empty)
        {
        }

        public CopyToVariableDialog(string variableName)
        {
            InitializeComponent();
            _variableNameTextBox.Text = variableName;
            // Needed because assigning the same text, such as empty over empty, raises no
            // TextChanged, so the handler alone would leave OK in its designer state.
            EnableOKButton();
        }

        public string VariableName
        {
            get
            {
                return _variableNameTextBox.Text;
            }
            set
            {
                // Assigning through the text box raises TextChanged when the text changes, so the
                // OK button follows.
                _variableNameTextBox.Text = value;
            }
        }

        private void EnableOKButton()
        {
            _okButton.Enabled = !string.IsNullOrEmpty(_variableNameTextBox.Text);
        }

        private void _variableNameTextBox_TextChanged(object sender, EventArgs e)
        {
            EnableOKButton();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CopyToVariableDialog));
            _variableNameTextBox = new TextBox();
            label1 = new Label();
            SuspendLayout();
            //
            // _cancelButton
            //
            resources.ApplyResources(_cancelButton, "_cancelButton");
            //
            // _okButton
            //
            resources.ApplyResources(_okButton, "_okButton");
            //
            // _variableNameTextBox
            //
            resources.ApplyResources(_variableNameTextBox, "_variableNameTextBox");
            _variableNameTextBox.Name = "_variableNameTextBox";
            _variableNameTextBox.TextChanged += _variableNameTextBox_TextChanged;
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //
            // CopyToVariableDialog
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label1);
            Controls.Add(_variableNameTextBox);
            Name = "CopyToVariableDialog";
            Controls.SetChildIndex(_variableNameTextBox, 0);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
