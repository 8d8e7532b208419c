namespace LanriNia.Communicator.Grammar.Dialogs
{
    partial class CopyWordClassToVariableCommandDialog
    {
        /// <summary>
        /// Required designer variable.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyWordClassToVariableCommandDialog));
            this.label1 = new System.Windows.Forms.Label();
            this._variableNameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._languageGrammars = new LanriNia.Communicator.Grammar.UserControls.LanguageGrammarsComboBox();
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
            // _variableNameTextBox
            // 
            resources.ApplyResources(this._variableNameTextBox, "_variableNameTextBox");
            this._variableNameTextBox.Name = "_variableNameTextBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _languageGrammars
            // 
            this._languageGrammars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._languageGrammars.FormattingEnabled = true;
            resources.ApplyResources(this._languageGrammars, "_languageGrammars");
            this._languageGrammars.Name = "_languageGrammars";
            // 
            // CopyWordClassToVariableCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._variableNameTextBox);
            this.Controls.Add(this._languageGrammars);
            this.Name = "CopyWordClassToVariableCommandDialog";
            this.Controls.SetChildIndex(this._languageGrammars, 0);
            this.Controls.SetChildIndex(this._variableNameTextBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _variableNameTextBox;
        private UserControls.LanguageGrammarsComboBox _languageGrammars;
        private System.Windows.Forms.Label label2;
    }
}
