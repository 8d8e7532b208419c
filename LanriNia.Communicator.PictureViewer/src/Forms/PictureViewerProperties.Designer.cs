using LanriNia.Communicator.Utilities.Forms;
namespace LanriNia.Communicator.PictureViewer.Forms
{
    partial class PictureViewerProperties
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

        #region Code der vom Windows Form-Designer generiert wurde

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureViewerProperties));
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this._frameGetColorButton = new LanriNia.Communicator.Utilities.Forms.GetColorButton();
            this._frameCheckBox = new System.Windows.Forms.CheckBox();
            this._backgroundGetColorButton = new LanriNia.Communicator.Utilities.Forms.GetColorButton();
            this._textGetColorButton = new LanriNia.Communicator.Utilities.Forms.GetColorButton();
            this._textColorCheckBox = new System.Windows.Forms.CheckBox();
            this._backgroundColorCheckBox = new System.Windows.Forms.CheckBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._groupsAlsoRadioButton = new System.Windows.Forms.RadioButton();
            this._filesOnlyRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._globalRadioButton = new System.Windows.Forms.RadioButton();
            this._localRadioButton = new System.Windows.Forms.RadioButton();
            this._localNameTextBox = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            // 
            // _applyToAllRB
            // 
            resources.ApplyResources(this._applyToAllRB, "_applyToAllRB");
            // 
            // _applyIndividualRB
            // 
            resources.ApplyResources(this._applyIndividualRB, "_applyIndividualRB");
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this._frameGetColorButton);
            this.tabPage2.Controls.Add(this._frameCheckBox);
            this.tabPage2.Controls.Add(this._backgroundGetColorButton);
            this.tabPage2.Controls.Add(this._textGetColorButton);
            this.tabPage2.Controls.Add(this._textColorCheckBox);
            this.tabPage2.Controls.Add(this._backgroundColorCheckBox);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // _frameGetColorButton
            // 
            this._frameGetColorButton.ChoosedColor = System.Drawing.Color.Black;
            this._frameGetColorButton.ChoosedColorInt = 0;
            resources.ApplyResources(this._frameGetColorButton, "_frameGetColorButton");
            this._frameGetColorButton.Name = "_frameGetColorButton";
            // 
            // _frameCheckBox
            // 
            resources.ApplyResources(this._frameCheckBox, "_frameCheckBox");
            this._frameCheckBox.Name = "_frameCheckBox";
            this._frameCheckBox.UseVisualStyleBackColor = true;
            this._frameCheckBox.CheckedChanged += new System.EventHandler(this._frameCheckBox_CheckedChanged);
            // 
            // _backgroundGetColorButton
            // 
            this._backgroundGetColorButton.BackColor = System.Drawing.Color.Transparent;
            this._backgroundGetColorButton.ChoosedColor = System.Drawing.Color.Black;
            this._backgroundGetColorButton.ChoosedColorInt = 0;
            resources.ApplyResources(this._backgroundGetColorButton, "_backgroundGetColorButton");
            this._backgroundGetColorButton.Name = "_backgroundGetColorButton";
            // 
            // _textGetColorButton
            // 
            this._textGetColorButton.ChoosedColor = System.Drawing.Color.Black;
            this._textGetColorButton.ChoosedColorInt = 0;
            resources.ApplyResources(this._textGetColorButton, "_textGetColorButton");
            this._textGetColorButton.Name = "_textGetColorButton";
            // 
            // _textColorCheckBox
            // 
            resources.ApplyResources(this._textColorCheckBox, "_textColorCheckBox");
            this._textColorCheckBox.Name = "_textColorCheckBox";
            this._textColorCheckBox.UseVisualStyleBackColor = true;
            this._textColorCheckBox.CheckedChanged += new System.EventHandler(this._textColorCheckBox_CheckedChanged);
            // 
            // _backgroundColorCheckBox
            // 
            resources.ApplyResources(this._backgroundColorCheckBox, "_backgroundColorCheckBox");
            this._backgroundColorCheckBox.Name = "_backgroundColorCheckBox";
            this._backgroundColorCheckBox.UseVisualStyleBackColor = true;
            this._backgroundColorCheckBox.CheckedChanged += new System.EventHandler(this._backgroundColorCheckBox_CheckedChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._groupsAlsoRadioButton);
            this.groupBox2.Controls.Add(this._filesOnlyRadioButton);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // _groupsAlsoRadioButton
            // 
            resources.ApplyResources(this._groupsAlsoRadioButton, "_groupsAlsoRadioButton");
            this._groupsAlsoRadioButton.Name = "_groupsAlsoRadioButton";
            this._groupsAlsoRadioButton.TabStop = true;
            this._groupsAlsoRadioButton.UseVisualStyleBackColor = true;
            // 
            // _filesOnlyRadioButton
            // 
            resources.ApplyResources(this._filesOnlyRadioButton, "_filesOnlyRadioButton");
            this._filesOnlyRadioButton.Name = "_filesOnlyRadioButton";
            this._filesOnlyRadioButton.TabStop = true;
            this._filesOnlyRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._globalRadioButton);
            this.groupBox1.Controls.Add(this._localRadioButton);
            this.groupBox1.Controls.Add(this._localNameTextBox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // _globalRadioButton
            // 
            resources.ApplyResources(this._globalRadioButton, "_globalRadioButton");
            this._globalRadioButton.Name = "_globalRadioButton";
            this._globalRadioButton.TabStop = true;
            this._globalRadioButton.UseVisualStyleBackColor = true;
            this._globalRadioButton.CheckedChanged += new System.EventHandler(this._globalRadioButton_CheckedChanged);
            // 
            // _localRadioButton
            // 
            resources.ApplyResources(this._localRadioButton, "_localRadioButton");
            this._localRadioButton.Name = "_localRadioButton";
            this._localRadioButton.TabStop = true;
            this._localRadioButton.UseVisualStyleBackColor = true;
            this._localRadioButton.CheckedChanged += new System.EventHandler(this._localRadioButton_CheckedChanged);
            // 
            // _localNameTextBox
            // 
            resources.ApplyResources(this._localNameTextBox, "_localNameTextBox");
            this._localNameTextBox.Name = "_localNameTextBox";
            this._localNameTextBox.TextChanged += new System.EventHandler(this._localNameTextBox_TextChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // _errorProvider
            // 
            this._errorProvider.ContainerControl = this;
            // 
            // PictureViewerProperties
            // 
            this.AcceptButton = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "PictureViewerProperties";
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TabPage tabPage2;
        private LanriNia.Communicator.Utilities.Forms.GetColorButton _frameGetColorButton;
        private System.Windows.Forms.CheckBox _frameCheckBox;
        private LanriNia.Communicator.Utilities.Forms.GetColorButton _backgroundGetColorButton;
        private LanriNia.Communicator.Utilities.Forms.GetColorButton _textGetColorButton;
        private System.Windows.Forms.CheckBox _textColorCheckBox;
        private System.Windows.Forms.CheckBox _backgroundColorCheckBox;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton _groupsAlsoRadioButton;
        private System.Windows.Forms.RadioButton _filesOnlyRadioButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton _globalRadioButton;
        private System.Windows.Forms.RadioButton _localRadioButton;
        private System.Windows.Forms.TextBox _localNameTextBox;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ErrorProvider _errorProvider;
    }
}
