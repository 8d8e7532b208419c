namespace LanriNia.Communicator.Grammar.Dialogs
{
    partial class CopyWordInFormToVariable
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyWordInFormToVariable));
            this._languageGrammarsCombo = new LanriNia.Communicator.Grammar.UserControls.LanguageGrammarsComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this._variableNameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._inflectionFormCombo = new LanriNia.Communicator.Grammar.UserControls.InflectionFormComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this._wordClassesCombo = new LanriNia.Communicator.Grammar.UserControls.WordClassesComboBox();
            this.label4 = new System.Windows.Forms.Label();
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
            // _languageGrammarsCombo
            // 
            this._languageGrammarsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._languageGrammarsCombo.FormattingEnabled = true;
            resources.ApplyResources(this._languageGrammarsCombo, "_languageGrammarsCombo");
            this._languageGrammarsCombo.Name = "_languageGrammarsCombo";
            this._languageGrammarsCombo.SelectedIndexChanged += new System.EventHandler(this._languageGrammarsCombo_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _variableNameTextBox
            // 
            resources.ApplyResources(this._variableNameTextBox, "_variableNameTextBox");
            this._variableNameTextBox.Name = "_variableNameTextBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _inflectionFormCombo
            // 
            this._inflectionFormCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._inflectionFormCombo.FormattingEnabled = true;
            resources.ApplyResources(this._inflectionFormCombo, "_inflectionFormCombo");
            this._inflectionFormCombo.Name = "_inflectionFormCombo";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _wordClassesCombo
            // 
            this._wordClassesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._wordClassesCombo.FormattingEnabled = true;
            resources.ApplyResources(this._wordClassesCombo, "_wordClassesCombo");
            this._wordClassesCombo.Name = "_wordClassesCombo";
            this._wordClassesCombo.SelectedIndexChanged += new System.EventHandler(this._wordClassesCombo_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // CopyWordInFormToVariable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this._wordClassesCombo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._inflectionFormCombo);
            this.Controls.Add(this._languageGrammarsCombo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._variableNameTextBox);
            this.Controls.Add(this.label1);
            this.Name = "CopyWordInFormToVariable";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._variableNameTextBox, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this._languageGrammarsCombo, 0);
            this.Controls.SetChildIndex(this._inflectionFormCombo, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this._wordClassesCombo, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private LanriNia.Communicator.Grammar.UserControls.LanguageGrammarsComboBox _languageGrammarsCombo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox _variableNameTextBox;
        private System.Windows.Forms.Label label1;
        private LanriNia.Communicator.Grammar.UserControls.InflectionFormComboBox _inflectionFormCombo;
        private System.Windows.Forms.Label label2;
        private LanriNia.Communicator.Grammar.UserControls.WordClassesComboBox _wordClassesCombo;
        private System.Windows.Forms.Label label4;
    }
}
