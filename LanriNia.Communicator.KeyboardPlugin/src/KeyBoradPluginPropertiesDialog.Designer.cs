namespace LanriNia.Communicator.KeyboardPlugin
{
    partial class KeyBoradPluginPropertiesDialog {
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
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeyBoradPluginPropertiesDialog));
                this.panel1 = new System.Windows.Forms.Panel();
                this._notUseSpesificRB = new System.Windows.Forms.RadioButton();
                this._spesiFicRBSpace = new System.Windows.Forms.RadioButton();
                this._spaceObjectComboBox = new System.Windows.Forms.ComboBox();
                this._clearPictureTextBox = new System.Windows.Forms.Button();
                this._clearTextBtn = new System.Windows.Forms.Button();
                this._spaceBGColorChexkBox = new System.Windows.Forms.CheckBox();
                this._spaceBGColorButton = new System.Windows.Forms.Button();
                this._selectSpacePictureBtn = new System.Windows.Forms.Button();
                this._spacePictureTextBox = new System.Windows.Forms.TextBox();
                this.label6 = new System.Windows.Forms.Label();
                this._spaceTextTextBox = new System.Windows.Forms.TextBox();
                this.label4 = new System.Windows.Forms.Label();
                this._clearSpaceFontBtn = new System.Windows.Forms.Button();
                this._selectSpaceFontBtn = new System.Windows.Forms.Button();
                this._spaceFontTextBox = new System.Windows.Forms.TextBox();
                this.label1 = new System.Windows.Forms.Label();
                this._backSpaceClearPictureBtn = new System.Windows.Forms.Button();
                this._backspaceClearTextBtn = new System.Windows.Forms.Button();
                this.panel2 = new System.Windows.Forms.Panel();
                this._notUseBtnBackSpaceRB = new System.Windows.Forms.RadioButton();
                this._useBtnAttrBackSpceRB = new System.Windows.Forms.RadioButton();
                this._backSpaceComboBox = new System.Windows.Forms.ComboBox();
                this._backgroundCheckBox = new System.Windows.Forms.CheckBox();
                this._backspaceBGColorBtn = new System.Windows.Forms.Button();
                this.label7 = new System.Windows.Forms.Label();
                this._selectBackSpacePicture = new System.Windows.Forms.Button();
                this._backspacePictureTextBox = new System.Windows.Forms.TextBox();
                this._backSpaceTextBox = new System.Windows.Forms.TextBox();
                this.label5 = new System.Windows.Forms.Label();
                this._clearBackSpaceFontBtn = new System.Windows.Forms.Button();
                this._selectBackspaceFontBtn = new System.Windows.Forms.Button();
                this._backspaceFontTextBox = new System.Windows.Forms.TextBox();
                this.label2 = new System.Windows.Forms.Label();
                this.tabControl1 = new System.Windows.Forms.TabControl();
                this.tabPage1 = new System.Windows.Forms.TabPage();
                this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
                this.tabPage2 = new System.Windows.Forms.TabPage();
                this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
                this.radioButton1 = new System.Windows.Forms.RadioButton();
                this.radioButton2 = new System.Windows.Forms.RadioButton();
                this.comboBox1 = new System.Windows.Forms.ComboBox();
                this.panel1.SuspendLayout();
                this.panel2.SuspendLayout();
                this.tabControl1.SuspendLayout();
                this.tabPage1.SuspendLayout();
                this.tabPage2.SuspendLayout();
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
                resources.ApplyResources(this._okButton, "_okButton");
                // 
                // panel1
                // 
                this.panel1.Controls.Add(this._notUseSpesificRB);
                this.panel1.Controls.Add(this._spesiFicRBSpace);
                this.panel1.Controls.Add(this._spaceObjectComboBox);
                resources.ApplyResources(this.panel1, "panel1");
                this.panel1.Name = "panel1";
                // 
                // _notUseSpesificRB
                // 
                resources.ApplyResources(this._notUseSpesificRB, "_notUseSpesificRB");
                this._notUseSpesificRB.Name = "_notUseSpesificRB";
                this._notUseSpesificRB.UseVisualStyleBackColor = true;
                // 
                // _spesiFicRBSpace
                // 
                this._spesiFicRBSpace.Checked = true;
                resources.ApplyResources(this._spesiFicRBSpace, "_spesiFicRBSpace");
                this._spesiFicRBSpace.Name = "_spesiFicRBSpace";
                this._spesiFicRBSpace.TabStop = true;
                this._spesiFicRBSpace.UseVisualStyleBackColor = true;
                this._spesiFicRBSpace.CheckedChanged += new System.EventHandler(this._spesiFicRBSpace_CheckedChanged);
                // 
                // _spaceObjectComboBox
                // 
                this._spaceObjectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this._spaceObjectComboBox.FormattingEnabled = true;
                resources.ApplyResources(this._spaceObjectComboBox, "_spaceObjectComboBox");
                this._spaceObjectComboBox.Name = "_spaceObjectComboBox";
                this._spaceObjectComboBox.Sorted = true;
                // 
                // _clearPictureTextBox
                // 
                resources.ApplyResources(this._clearPictureTextBox, "_clearPictureTextBox");
                this._clearPictureTextBox.Name = "_clearPictureTextBox";
                this._clearPictureTextBox.UseVisualStyleBackColor = true;
                this._clearPictureTextBox.Click += new System.EventHandler(this._clearPictureTextBox_Click);
                // 
                // _clearTextBtn
                // 
                resources.ApplyResources(this._clearTextBtn, "_clearTextBtn");
                this._clearTextBtn.Name = "_clearTextBtn";
                this._clearTextBtn.UseVisualStyleBackColor = true;
                this._clearTextBtn.Click += new System.EventHandler(this._clearTextBtn_Click);
                // 
                // _spaceBGColorChexkBox
                // 
                resources.ApplyResources(this._spaceBGColorChexkBox, "_spaceBGColorChexkBox");
                this._spaceBGColorChexkBox.Name = "_spaceBGColorChexkBox";
                this._spaceBGColorChexkBox.UseVisualStyleBackColor = true;
                this._spaceBGColorChexkBox.CheckedChanged += new System.EventHandler(this._spaceBGColorChexkBox_CheckedChanged);
                // 
                // _spaceBGColorButton
                // 
                resources.ApplyResources(this._spaceBGColorButton, "_spaceBGColorButton");
                this._spaceBGColorButton.Name = "_spaceBGColorButton";
                this._spaceBGColorButton.UseVisualStyleBackColor = true;
                this._spaceBGColorButton.Click += new System.EventHandler(this._spaceBGColorButton_Click);
                // 
                // _selectSpacePictureBtn
                // 
                resources.ApplyResources(this._selectSpacePictureBtn, "_selectSpacePictureBtn");
                this._selectSpacePictureBtn.Name = "_selectSpacePictureBtn";
                this._selectSpacePictureBtn.UseVisualStyleBackColor = true;
                this._selectSpacePictureBtn.Click += new System.EventHandler(this._selectSpacePictureBtn_Click);
                // 
                // _spacePictureTextBox
                // 
                resources.ApplyResources(this._spacePictureTextBox, "_spacePictureTextBox");
                this._spacePictureTextBox.Name = "_spacePictureTextBox";
                this._spacePictureTextBox.ReadOnly = true;
                this._spacePictureTextBox.Leave += new System.EventHandler(this._spacePictureTextBox_Leave);
                // 
                // label6
                // 
                resources.ApplyResources(this.label6, "label6");
                this.label6.Name = "label6";
                // 
                // _spaceTextTextBox
                // 
                resources.ApplyResources(this._spaceTextTextBox, "_spaceTextTextBox");
                this._spaceTextTextBox.Name = "_spaceTextTextBox";
                this._spaceTextTextBox.Leave += new System.EventHandler(this._spaceTextTextBox_Leave);
                // 
                // label4
                // 
                resources.ApplyResources(this.label4, "label4");
                this.label4.Name = "label4";
                // 
                // _clearSpaceFontBtn
                // 
                resources.ApplyResources(this._clearSpaceFontBtn, "_clearSpaceFontBtn");
                this._clearSpaceFontBtn.Name = "_clearSpaceFontBtn";
                this._clearSpaceFontBtn.UseVisualStyleBackColor = true;
                this._clearSpaceFontBtn.Click += new System.EventHandler(this.ClearSpaceBtnClick);
                // 
                // _selectSpaceFontBtn
                // 
                resources.ApplyResources(this._selectSpaceFontBtn, "_selectSpaceFontBtn");
                this._selectSpaceFontBtn.Name = "_selectSpaceFontBtn";
                this._selectSpaceFontBtn.UseVisualStyleBackColor = true;
                this._selectSpaceFontBtn.Click += new System.EventHandler(this._selectSpaceFontBtn_Click);
                // 
                // _spaceFontTextBox
                // 
                resources.ApplyResources(this._spaceFontTextBox, "_spaceFontTextBox");
                this._spaceFontTextBox.Name = "_spaceFontTextBox";
                this._spaceFontTextBox.ReadOnly = true;
                this._spaceFontTextBox.Leave += new System.EventHandler(this._spaceFontTextBox_Leave);
                // 
                // label1
                // 
                resources.ApplyResources(this.label1, "label1");
                this.label1.Name = "label1";
                // 
                // _backSpaceClearPictureBtn
                // 
                resources.ApplyResources(this._backSpaceClearPictureBtn, "_backSpaceClearPictureBtn");
                this._backSpaceClearPictureBtn.Name = "_backSpaceClearPictureBtn";
                this._backSpaceClearPictureBtn.UseVisualStyleBackColor = true;
                this._backSpaceClearPictureBtn.Click += new System.EventHandler(this._backSpaceClearPictureBtn_Click);
                // 
                // _backspaceClearTextBtn
                // 
                resources.ApplyResources(this._backspaceClearTextBtn, "_backspaceClearTextBtn");
                this._backspaceClearTextBtn.Name = "_backspaceClearTextBtn";
                this._backspaceClearTextBtn.UseVisualStyleBackColor = true;
                this._backspaceClearTextBtn.Click += new System.EventHandler(this._backspaceClearTextBtn_Click);
                // 
                // panel2
                // 
                this.panel2.Controls.Add(this._notUseBtnBackSpaceRB);
                this.panel2.Controls.Add(this._useBtnAttrBackSpceRB);
                this.panel2.Controls.Add(this._backSpaceComboBox);
                resources.ApplyResources(this.panel2, "panel2");
                this.panel2.Name = "panel2";
                // 
                // _notUseBtnBackSpaceRB
                // 
                resources.ApplyResources(this._notUseBtnBackSpaceRB, "_notUseBtnBackSpaceRB");
                this._notUseBtnBackSpaceRB.Name = "_notUseBtnBackSpaceRB";
                this._notUseBtnBackSpaceRB.UseVisualStyleBackColor = true;
                // 
                // _useBtnAttrBackSpceRB
                // 
                this._useBtnAttrBackSpceRB.Checked = true;
                resources.ApplyResources(this._useBtnAttrBackSpceRB, "_useBtnAttrBackSpceRB");
                this._useBtnAttrBackSpceRB.Name = "_useBtnAttrBackSpceRB";
                this._useBtnAttrBackSpceRB.TabStop = true;
                this._useBtnAttrBackSpceRB.UseVisualStyleBackColor = true;
                this._useBtnAttrBackSpceRB.CheckedChanged += new System.EventHandler(this._useBtnAttrBackSpceRB_CheckedChanged);
                // 
                // _backSpaceComboBox
                // 
                this._backSpaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this._backSpaceComboBox.FormattingEnabled = true;
                resources.ApplyResources(this._backSpaceComboBox, "_backSpaceComboBox");
                this._backSpaceComboBox.Name = "_backSpaceComboBox";
                // 
                // _backgroundCheckBox
                // 
                resources.ApplyResources(this._backgroundCheckBox, "_backgroundCheckBox");
                this._backgroundCheckBox.Name = "_backgroundCheckBox";
                this._backgroundCheckBox.UseVisualStyleBackColor = true;
                this._backgroundCheckBox.CheckedChanged += new System.EventHandler(this._backgroundCheckBox_CheckedChanged);
                // 
                // _backspaceBGColorBtn
                // 
                resources.ApplyResources(this._backspaceBGColorBtn, "_backspaceBGColorBtn");
                this._backspaceBGColorBtn.Name = "_backspaceBGColorBtn";
                this._backspaceBGColorBtn.UseVisualStyleBackColor = true;
                this._backspaceBGColorBtn.Click += new System.EventHandler(this._backspaceBGColorBtn_Click);
                // 
                // label7
                // 
                resources.ApplyResources(this.label7, "label7");
                this.label7.Name = "label7";
                // 
                // _selectBackSpacePicture
                // 
                resources.ApplyResources(this._selectBackSpacePicture, "_selectBackSpacePicture");
                this._selectBackSpacePicture.Name = "_selectBackSpacePicture";
                this._selectBackSpacePicture.UseVisualStyleBackColor = true;
                this._selectBackSpacePicture.Click += new System.EventHandler(this._selectBackSpacePicture_Click);
                // 
                // _backspacePictureTextBox
                // 
                resources.ApplyResources(this._backspacePictureTextBox, "_backspacePictureTextBox");
                this._backspacePictureTextBox.Name = "_backspacePictureTextBox";
                this._backspacePictureTextBox.ReadOnly = true;
                this._backspacePictureTextBox.Leave += new System.EventHandler(this._backspacePictureTextBox_Leave);
                // 
                // _backSpaceTextBox
                // 
                resources.ApplyResources(this._backSpaceTextBox, "_backSpaceTextBox");
                this._backSpaceTextBox.Name = "_backSpaceTextBox";
                this._backSpaceTextBox.Leave += new System.EventHandler(this._backSpaceTextBox_Leave);
                // 
                // label5
                // 
                resources.ApplyResources(this.label5, "label5");
                this.label5.Name = "label5";
                // 
                // _clearBackSpaceFontBtn
                // 
                resources.ApplyResources(this._clearBackSpaceFontBtn, "_clearBackSpaceFontBtn");
                this._clearBackSpaceFontBtn.Name = "_clearBackSpaceFontBtn";
                this._clearBackSpaceFontBtn.UseVisualStyleBackColor = true;
                this._clearBackSpaceFontBtn.Click += new System.EventHandler(this.button1_Click);
                // 
                // _selectBackspaceFontBtn
                // 
                resources.ApplyResources(this._selectBackspaceFontBtn, "_selectBackspaceFontBtn");
                this._selectBackspaceFontBtn.Name = "_selectBackspaceFontBtn";
                this._selectBackspaceFontBtn.UseVisualStyleBackColor = true;
                this._selectBackspaceFontBtn.Click += new System.EventHandler(this._selectBackspaceFontBtn_Click);
                // 
                // _backspaceFontTextBox
                // 
                resources.ApplyResources(this._backspaceFontTextBox, "_backspaceFontTextBox");
                this._backspaceFontTextBox.Name = "_backspaceFontTextBox";
                this._backspaceFontTextBox.ReadOnly = true;
                this._backspaceFontTextBox.Leave += new System.EventHandler(this._backspaceFontTextBox_Leave);
                // 
                // label2
                // 
                resources.ApplyResources(this.label2, "label2");
                this.label2.Name = "label2";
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
                this.tabPage1.Controls.Add(this.labelWithDivider2);
                this.tabPage1.Controls.Add(this.panel1);
                this.tabPage1.Controls.Add(this.label4);
                this.tabPage1.Controls.Add(this._clearSpaceFontBtn);
                this.tabPage1.Controls.Add(this._clearPictureTextBox);
                this.tabPage1.Controls.Add(this._spaceTextTextBox);
                this.tabPage1.Controls.Add(this._selectSpaceFontBtn);
                this.tabPage1.Controls.Add(this._clearTextBtn);
                this.tabPage1.Controls.Add(this.label6);
                this.tabPage1.Controls.Add(this._spaceFontTextBox);
                this.tabPage1.Controls.Add(this._spaceBGColorChexkBox);
                this.tabPage1.Controls.Add(this._spacePictureTextBox);
                this.tabPage1.Controls.Add(this.label1);
                this.tabPage1.Controls.Add(this._spaceBGColorButton);
                this.tabPage1.Controls.Add(this._selectSpacePictureBtn);
                resources.ApplyResources(this.tabPage1, "tabPage1");
                this.tabPage1.Name = "tabPage1";
                this.tabPage1.UseVisualStyleBackColor = true;
                // 
                // labelWithDivider2
                // 
                this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
                this.labelWithDivider2.Gap = 10;
                resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
                this.labelWithDivider2.Name = "labelWithDivider2";
                // 
                // tabPage2
                // 
                this.tabPage2.Controls.Add(this.labelWithDivider3);
                this.tabPage2.Controls.Add(this.panel2);
                this.tabPage2.Controls.Add(this.label5);
                this.tabPage2.Controls.Add(this._backSpaceClearPictureBtn);
                this.tabPage2.Controls.Add(this._clearBackSpaceFontBtn);
                this.tabPage2.Controls.Add(this._backSpaceTextBox);
                this.tabPage2.Controls.Add(this._backspaceClearTextBtn);
                this.tabPage2.Controls.Add(this._selectBackspaceFontBtn);
                this.tabPage2.Controls.Add(this._backspacePictureTextBox);
                this.tabPage2.Controls.Add(this._backspaceFontTextBox);
                this.tabPage2.Controls.Add(this._backgroundCheckBox);
                this.tabPage2.Controls.Add(this._selectBackSpacePicture);
                this.tabPage2.Controls.Add(this.label2);
                this.tabPage2.Controls.Add(this._backspaceBGColorBtn);
                this.tabPage2.Controls.Add(this.label7);
                resources.ApplyResources(this.tabPage2, "tabPage2");
                this.tabPage2.Name = "tabPage2";
                this.tabPage2.UseVisualStyleBackColor = true;
                // 
                // labelWithDivider3
                // 
                this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.labelWithDivider3.Gap = 10;
                resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
                this.labelWithDivider3.Name = "labelWithDivider3";
                // 
                // radioButton1
                // 
                resources.ApplyResources(this.radioButton1, "radioButton1");
                this.radioButton1.Name = "radioButton1";
                this.radioButton1.UseVisualStyleBackColor = true;
                // 
                // radioButton2
                // 
                this.radioButton2.Checked = true;
                resources.ApplyResources(this.radioButton2, "radioButton2");
                this.radioButton2.Name = "radioButton2";
                this.radioButton2.TabStop = true;
                this.radioButton2.UseVisualStyleBackColor = true;
                // 
                // comboBox1
                // 
                this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.comboBox1.FormattingEnabled = true;
                resources.ApplyResources(this.comboBox1, "comboBox1");
                this.comboBox1.Name = "comboBox1";
                // 
                // KeyBoradPluginPropertiesDialog
                // 
                resources.ApplyResources(this, "$this");
                this.Controls.Add(this.tabControl1);
                this.Name = "KeyBoradPluginPropertiesDialog";
                this.Controls.SetChildIndex(this._applyIndividualRB, 0);
                this.Controls.SetChildIndex(this._applyToAllRB, 0);
                this.Controls.SetChildIndex(this.labelWithDivider1, 0);
                this.Controls.SetChildIndex(this.tabControl1, 0);
                this.Controls.SetChildIndex(this._okButton, 0);
                this.Controls.SetChildIndex(this._cancelButton, 0);
                this.panel1.ResumeLayout(false);
                this.panel2.ResumeLayout(false);
                this.tabControl1.ResumeLayout(false);
                this.tabPage1.ResumeLayout(false);
                this.tabPage1.PerformLayout();
                this.tabPage2.ResumeLayout(false);
                this.tabPage2.PerformLayout();
                this.ResumeLayout(false);

            }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton _notUseSpesificRB;
        private System.Windows.Forms.RadioButton _spesiFicRBSpace;
        private System.Windows.Forms.ComboBox _spaceObjectComboBox;
        private System.Windows.Forms.Button _clearPictureTextBox;
        private System.Windows.Forms.Button _clearTextBtn;
        private System.Windows.Forms.CheckBox _spaceBGColorChexkBox;
        private System.Windows.Forms.Button _spaceBGColorButton;
        private System.Windows.Forms.Button _selectSpacePictureBtn;
        private System.Windows.Forms.TextBox _spacePictureTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox _spaceTextTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button _clearSpaceFontBtn;
        private System.Windows.Forms.Button _selectSpaceFontBtn;
        private System.Windows.Forms.TextBox _spaceFontTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button _backSpaceClearPictureBtn;
        private System.Windows.Forms.Button _backspaceClearTextBtn;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton _notUseBtnBackSpaceRB;
        private System.Windows.Forms.RadioButton _useBtnAttrBackSpceRB;
        private System.Windows.Forms.ComboBox _backSpaceComboBox;
        private System.Windows.Forms.CheckBox _backgroundCheckBox;
        private System.Windows.Forms.Button _backspaceBGColorBtn;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button _selectBackSpacePicture;
        private System.Windows.Forms.TextBox _backspacePictureTextBox;
        private System.Windows.Forms.TextBox _backSpaceTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button _clearBackSpaceFontBtn;
        private System.Windows.Forms.Button _selectBackspaceFontBtn;
        private System.Windows.Forms.TextBox _backspaceFontTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
        private System.Windows.Forms.TabPage tabPage2;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.ComboBox comboBox1;
    }
}
