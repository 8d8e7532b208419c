namespace LanriNia.Communicator.Match
{
    partial class MatchPluginPropertiesDialog
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchPluginPropertiesDialog));
            this.label4 = new System.Windows.Forms.Label();
            this._gameTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this._displayPictureTimeNumControl = new System.Windows.Forms.NumericUpDown();
            this._borderThicknessComboBox = new System.Windows.Forms.ComboBox();
            this._selectedBorderColorButton = new System.Windows.Forms.Button();
            this._selectedBGColorButton = new System.Windows.Forms.Button();
            this._applyBorderCheckBox = new System.Windows.Forms.CheckBox();
            this._applyBGCheckBox = new System.Windows.Forms.CheckBox();
            this._borderThicnessCheckBox = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.labelWithDivider5 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider4 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._clearVictoryPageBtn = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this._victoryPageTextBox = new System.Windows.Forms.TextBox();
            this._seletcVictoryPageBtn = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.MemoryBackPanel = new System.Windows.Forms.Panel();
            this._clearTextBtn = new System.Windows.Forms.Button();
            this._clearFontBtn = new System.Windows.Forms.Button();
            this._clearPictureBtn = new System.Windows.Forms.Button();
            this._backFontSizeComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this._selectFontBtn = new System.Windows.Forms.Button();
            this._selectedFontTextBox = new System.Windows.Forms.TextBox();
            this._cardBackFrontColorBtn = new System.Windows.Forms.Button();
            this._cardbackTextTextBox = new System.Windows.Forms.TextBox();
            this._selectPictureButton = new System.Windows.Forms.Button();
            this._cardBackColorButton = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this._pictureNameTextBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._displayPictureTimeNumControl)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.MemoryBackPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelWithDivider1
            // 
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
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // _gameTypeComboBox
            // 
            this._gameTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._gameTypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._gameTypeComboBox, "_gameTypeComboBox");
            this._gameTypeComboBox.Name = "_gameTypeComboBox";
            this._gameTypeComboBox.SelectedIndexChanged += new System.EventHandler(this._gameTypeComboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // _displayPictureTimeNumControl
            // 
            resources.ApplyResources(this._displayPictureTimeNumControl, "_displayPictureTimeNumControl");
            this._displayPictureTimeNumControl.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this._displayPictureTimeNumControl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._displayPictureTimeNumControl.Name = "_displayPictureTimeNumControl";
            this._displayPictureTimeNumControl.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _borderThicknessComboBox
            // 
            this._borderThicknessComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this._borderThicknessComboBox, "_borderThicknessComboBox");
            this._borderThicknessComboBox.FormattingEnabled = true;
            this._borderThicknessComboBox.Items.AddRange(new object[] {
            resources.GetString("_borderThicknessComboBox.Items"),
            resources.GetString("_borderThicknessComboBox.Items1"),
            resources.GetString("_borderThicknessComboBox.Items2"),
            resources.GetString("_borderThicknessComboBox.Items3"),
            resources.GetString("_borderThicknessComboBox.Items4"),
            resources.GetString("_borderThicknessComboBox.Items5"),
            resources.GetString("_borderThicknessComboBox.Items6"),
            resources.GetString("_borderThicknessComboBox.Items7"),
            resources.GetString("_borderThicknessComboBox.Items8"),
            resources.GetString("_borderThicknessComboBox.Items9"),
            resources.GetString("_borderThicknessComboBox.Items10"),
            resources.GetString("_borderThicknessComboBox.Items11"),
            resources.GetString("_borderThicknessComboBox.Items12"),
            resources.GetString("_borderThicknessComboBox.Items13"),
            resources.GetString("_borderThicknessComboBox.Items14"),
            resources.GetString("_borderThicknessComboBox.Items15")});
            this._borderThicknessComboBox.Name = "_borderThicknessComboBox";
            // 
            // _selectedBorderColorButton
            // 
            resources.ApplyResources(this._selectedBorderColorButton, "_selectedBorderColorButton");
            this._selectedBorderColorButton.Name = "_selectedBorderColorButton";
            this._selectedBorderColorButton.UseVisualStyleBackColor = true;
            this._selectedBorderColorButton.Click += new System.EventHandler(this._musicLibBorderColorButton_Click);
            // 
            // _selectedBGColorButton
            // 
            resources.ApplyResources(this._selectedBGColorButton, "_selectedBGColorButton");
            this._selectedBGColorButton.Name = "_selectedBGColorButton";
            this._selectedBGColorButton.UseVisualStyleBackColor = true;
            this._selectedBGColorButton.Click += new System.EventHandler(this._musicLibBGColorButton_Click);
            // 
            // _applyBorderCheckBox
            // 
            resources.ApplyResources(this._applyBorderCheckBox, "_applyBorderCheckBox");
            this._applyBorderCheckBox.Name = "_applyBorderCheckBox";
            this._applyBorderCheckBox.UseVisualStyleBackColor = true;
            this._applyBorderCheckBox.CheckedChanged += new System.EventHandler(this._applyBorderCheckBox_CheckedChanged);
            // 
            // _applyBGCheckBox
            // 
            resources.ApplyResources(this._applyBGCheckBox, "_applyBGCheckBox");
            this._applyBGCheckBox.Name = "_applyBGCheckBox";
            this._applyBGCheckBox.UseVisualStyleBackColor = true;
            this._applyBGCheckBox.CheckedChanged += new System.EventHandler(this._applyBGCheckBox_CheckedChanged);
            // 
            // _borderThicnessCheckBox
            // 
            resources.ApplyResources(this._borderThicnessCheckBox, "_borderThicnessCheckBox");
            this._borderThicnessCheckBox.Name = "_borderThicnessCheckBox";
            this._borderThicnessCheckBox.UseVisualStyleBackColor = true;
            this._borderThicnessCheckBox.CheckedChanged += new System.EventHandler(this._borderThicnessCheckBox_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.labelWithDivider5);
            this.tabPage1.Controls.Add(this._displayPictureTimeNumControl);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.labelWithDivider4);
            this.tabPage1.Controls.Add(this._gameTypeComboBox);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this._clearVictoryPageBtn);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this._victoryPageTextBox);
            this.tabPage1.Controls.Add(this._seletcVictoryPageBtn);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // labelWithDivider5
            // 
            this.labelWithDivider5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider5.Gap = 10;
            resources.ApplyResources(this.labelWithDivider5, "labelWithDivider5");
            this.labelWithDivider5.Name = "labelWithDivider5";
            // 
            // labelWithDivider4
            // 
            this.labelWithDivider4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider4.Gap = 10;
            resources.ApplyResources(this.labelWithDivider4, "labelWithDivider4");
            this.labelWithDivider4.Name = "labelWithDivider4";
            // 
            // _clearVictoryPageBtn
            // 
            resources.ApplyResources(this._clearVictoryPageBtn, "_clearVictoryPageBtn");
            this._clearVictoryPageBtn.Name = "_clearVictoryPageBtn";
            this._clearVictoryPageBtn.UseVisualStyleBackColor = true;
            this._clearVictoryPageBtn.Click += new System.EventHandler(this._clearVictoryPageBtn_Click);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // _victoryPageTextBox
            // 
            resources.ApplyResources(this._victoryPageTextBox, "_victoryPageTextBox");
            this._victoryPageTextBox.Name = "_victoryPageTextBox";
            this._victoryPageTextBox.ReadOnly = true;
            // 
            // _seletcVictoryPageBtn
            // 
            resources.ApplyResources(this._seletcVictoryPageBtn, "_seletcVictoryPageBtn");
            this._seletcVictoryPageBtn.Name = "_seletcVictoryPageBtn";
            this._seletcVictoryPageBtn.UseVisualStyleBackColor = true;
            this._seletcVictoryPageBtn.Click += new System.EventHandler(this._seletcVictoryPageBtn_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.MemoryBackPanel);
            this.tabPage2.Controls.Add(this.labelWithDivider3);
            this.tabPage2.Controls.Add(this.labelWithDivider2);
            this.tabPage2.Controls.Add(this._borderThicnessCheckBox);
            this.tabPage2.Controls.Add(this._borderThicknessComboBox);
            this.tabPage2.Controls.Add(this._applyBGCheckBox);
            this.tabPage2.Controls.Add(this._applyBorderCheckBox);
            this.tabPage2.Controls.Add(this._selectedBorderColorButton);
            this.tabPage2.Controls.Add(this._selectedBGColorButton);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // MemoryBackPanel
            // 
            this.MemoryBackPanel.Controls.Add(this._clearTextBtn);
            this.MemoryBackPanel.Controls.Add(this._clearFontBtn);
            this.MemoryBackPanel.Controls.Add(this._clearPictureBtn);
            this.MemoryBackPanel.Controls.Add(this._backFontSizeComboBox);
            this.MemoryBackPanel.Controls.Add(this.label3);
            this.MemoryBackPanel.Controls.Add(this.label15);
            this.MemoryBackPanel.Controls.Add(this._selectFontBtn);
            this.MemoryBackPanel.Controls.Add(this._selectedFontTextBox);
            this.MemoryBackPanel.Controls.Add(this._cardBackFrontColorBtn);
            this.MemoryBackPanel.Controls.Add(this._cardbackTextTextBox);
            this.MemoryBackPanel.Controls.Add(this._selectPictureButton);
            this.MemoryBackPanel.Controls.Add(this._cardBackColorButton);
            this.MemoryBackPanel.Controls.Add(this.label19);
            this.MemoryBackPanel.Controls.Add(this.label16);
            this.MemoryBackPanel.Controls.Add(this._pictureNameTextBox);
            this.MemoryBackPanel.Controls.Add(this.label17);
            this.MemoryBackPanel.Controls.Add(this.label18);
            resources.ApplyResources(this.MemoryBackPanel, "MemoryBackPanel");
            this.MemoryBackPanel.Name = "MemoryBackPanel";
            // 
            // _clearTextBtn
            // 
            resources.ApplyResources(this._clearTextBtn, "_clearTextBtn");
            this._clearTextBtn.Name = "_clearTextBtn";
            this._clearTextBtn.UseVisualStyleBackColor = true;
            this._clearTextBtn.Click += new System.EventHandler(this._clearTextBtn_Click);
            // 
            // _clearFontBtn
            // 
            resources.ApplyResources(this._clearFontBtn, "_clearFontBtn");
            this._clearFontBtn.Name = "_clearFontBtn";
            this._clearFontBtn.UseVisualStyleBackColor = true;
            this._clearFontBtn.Click += new System.EventHandler(this._clearFontBtn_Click);
            // 
            // _clearPictureBtn
            // 
            resources.ApplyResources(this._clearPictureBtn, "_clearPictureBtn");
            this._clearPictureBtn.Name = "_clearPictureBtn";
            this._clearPictureBtn.UseVisualStyleBackColor = true;
            this._clearPictureBtn.Click += new System.EventHandler(this._clearPictureBtn_Click);
            // 
            // _backFontSizeComboBox
            // 
            this._backFontSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._backFontSizeComboBox.FormattingEnabled = true;
            this._backFontSizeComboBox.Items.AddRange(new object[] {
            resources.GetString("_backFontSizeComboBox.Items"),
            resources.GetString("_backFontSizeComboBox.Items1"),
            resources.GetString("_backFontSizeComboBox.Items2"),
            resources.GetString("_backFontSizeComboBox.Items3"),
            resources.GetString("_backFontSizeComboBox.Items4"),
            resources.GetString("_backFontSizeComboBox.Items5"),
            resources.GetString("_backFontSizeComboBox.Items6"),
            resources.GetString("_backFontSizeComboBox.Items7"),
            resources.GetString("_backFontSizeComboBox.Items8"),
            resources.GetString("_backFontSizeComboBox.Items9"),
            resources.GetString("_backFontSizeComboBox.Items10"),
            resources.GetString("_backFontSizeComboBox.Items11"),
            resources.GetString("_backFontSizeComboBox.Items12"),
            resources.GetString("_backFontSizeComboBox.Items13"),
            resources.GetString("_backFontSizeComboBox.Items14"),
            resources.GetString("_backFontSizeComboBox.Items15"),
            resources.GetString("_backFontSizeComboBox.Items16"),
            resources.GetString("_backFontSizeComboBox.Items17")});
            resources.ApplyResources(this._backFontSizeComboBox, "_backFontSizeComboBox");
            this._backFontSizeComboBox.Name = "_backFontSizeComboBox";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // _selectFontBtn
            // 
            resources.ApplyResources(this._selectFontBtn, "_selectFontBtn");
            this._selectFontBtn.Name = "_selectFontBtn";
            this._selectFontBtn.UseVisualStyleBackColor = true;
            this._selectFontBtn.Click += new System.EventHandler(this.button1_Click);
            // 
            // _selectedFontTextBox
            // 
            resources.ApplyResources(this._selectedFontTextBox, "_selectedFontTextBox");
            this._selectedFontTextBox.Name = "_selectedFontTextBox";
            this._selectedFontTextBox.ReadOnly = true;
            // 
            // _cardBackFrontColorBtn
            // 
            resources.ApplyResources(this._cardBackFrontColorBtn, "_cardBackFrontColorBtn");
            this._cardBackFrontColorBtn.Name = "_cardBackFrontColorBtn";
            this._cardBackFrontColorBtn.UseVisualStyleBackColor = true;
            this._cardBackFrontColorBtn.Click += new System.EventHandler(this.button2_Click);
            // 
            // _cardbackTextTextBox
            // 
            resources.ApplyResources(this._cardbackTextTextBox, "_cardbackTextTextBox");
            this._cardbackTextTextBox.Name = "_cardbackTextTextBox";
            this._cardbackTextTextBox.Leave += new System.EventHandler(this.textBox2_Leave);
            // 
            // _selectPictureButton
            // 
            resources.ApplyResources(this._selectPictureButton, "_selectPictureButton");
            this._selectPictureButton.Name = "_selectPictureButton";
            this._selectPictureButton.UseVisualStyleBackColor = true;
            this._selectPictureButton.Click += new System.EventHandler(this.button4_Click);
            // 
            // _cardBackColorButton
            // 
            resources.ApplyResources(this._cardBackColorButton, "_cardBackColorButton");
            this._cardBackColorButton.Name = "_cardBackColorButton";
            this._cardBackColorButton.UseVisualStyleBackColor = true;
            this._cardBackColorButton.Click += new System.EventHandler(this.button3_Click);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // _pictureNameTextBox
            // 
            resources.ApplyResources(this._pictureNameTextBox, "_pictureNameTextBox");
            this._pictureNameTextBox.Name = "_pictureNameTextBox";
            this._pictureNameTextBox.ReadOnly = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // MatchPluginPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Name = "MatchPluginPropertiesDialog";
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this._displayPictureTimeNumControl)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.MemoryBackPanel.ResumeLayout(false);
            this.MemoryBackPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox _gameTypeComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown _displayPictureTimeNumControl;
        private System.Windows.Forms.ComboBox _borderThicknessComboBox;
        private System.Windows.Forms.Button _selectedBorderColorButton;
        private System.Windows.Forms.Button _selectedBGColorButton;
        private System.Windows.Forms.CheckBox _applyBorderCheckBox;
        private System.Windows.Forms.CheckBox _applyBGCheckBox;
        private System.Windows.Forms.CheckBox _borderThicnessCheckBox;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox _backFontSizeComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button _selectFontBtn;
        private System.Windows.Forms.TextBox _selectedFontTextBox;
        private System.Windows.Forms.Button _cardBackColorButton;
        private System.Windows.Forms.TextBox _cardbackTextTextBox;
        private System.Windows.Forms.Button _selectPictureButton;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox _pictureNameTextBox;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button _cardBackFrontColorBtn;
        private System.Windows.Forms.Button _clearTextBtn;
        private System.Windows.Forms.Button _clearFontBtn;
        private System.Windows.Forms.Button _clearPictureBtn;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider4;
        private System.Windows.Forms.Button _clearVictoryPageBtn;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox _victoryPageTextBox;
        private System.Windows.Forms.Button _seletcVictoryPageBtn;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider5;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel MemoryBackPanel;

    }
}
