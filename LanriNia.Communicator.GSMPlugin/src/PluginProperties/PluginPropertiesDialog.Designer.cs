namespace LanriNia.Communicator.GSMPlugin.PluginProperties
{
    partial class PluginPropertiesDialog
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginPropertiesDialog));
            this._hideReadStatusCheckBox = new System.Windows.Forms.CheckBox();
            this._displayAsTextRB = new System.Windows.Forms.RadioButton();
            this._displayStatusAsIconRB = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this._foregroundColorBtn = new System.Windows.Forms.Button();
            this._applyBGcolorCheckBox = new System.Windows.Forms.CheckBox();
            this._backgroundColorButton = new System.Windows.Forms.Button();
            this._applyForeGroundCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            this._applyIndividualRB.TabStop = false;
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // _hideReadStatusCheckBox
            // 
            resources.ApplyResources(this._hideReadStatusCheckBox, "_hideReadStatusCheckBox");
            this._hideReadStatusCheckBox.Name = "_hideReadStatusCheckBox";
            this._hideReadStatusCheckBox.UseVisualStyleBackColor = true;
            // 
            // _displayAsTextRB
            // 
            resources.ApplyResources(this._displayAsTextRB, "_displayAsTextRB");
            this._displayAsTextRB.Name = "_displayAsTextRB";
            this._displayAsTextRB.UseVisualStyleBackColor = true;
            // 
            // _displayStatusAsIconRB
            // 
            this._displayStatusAsIconRB.Checked = true;
            resources.ApplyResources(this._displayStatusAsIconRB, "_displayStatusAsIconRB");
            this._displayStatusAsIconRB.Name = "_displayStatusAsIconRB";
            this._displayStatusAsIconRB.TabStop = true;
            this._displayStatusAsIconRB.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this._displayStatusAsIconRB);
            this.panel1.Controls.Add(this._displayAsTextRB);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._applyIndividualRB);
            this.panel2.Controls.Add(this._applyToAllRB);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // _foregroundColorBtn
            // 
            resources.ApplyResources(this._foregroundColorBtn, "_foregroundColorBtn");
            this._foregroundColorBtn.Name = "_foregroundColorBtn";
            this._foregroundColorBtn.UseVisualStyleBackColor = true;
            this._foregroundColorBtn.Click += new System.EventHandler(this._foregroundColorBtn_Click);
            // 
            // _applyBGcolorCheckBox
            // 
            resources.ApplyResources(this._applyBGcolorCheckBox, "_applyBGcolorCheckBox");
            this._applyBGcolorCheckBox.Name = "_applyBGcolorCheckBox";
            this._applyBGcolorCheckBox.UseVisualStyleBackColor = true;
            this._applyBGcolorCheckBox.CheckedChanged += new System.EventHandler(this._applyBGcolorCheckBox_CheckedChanged);
            // 
            // _backgroundColorButton
            // 
            resources.ApplyResources(this._backgroundColorButton, "_backgroundColorButton");
            this._backgroundColorButton.Name = "_backgroundColorButton";
            this._backgroundColorButton.UseVisualStyleBackColor = true;
            this._backgroundColorButton.Click += new System.EventHandler(this._backgroundColorButton_Click);
            // 
            // _applyForeGroundCheckBox
            // 
            resources.ApplyResources(this._applyForeGroundCheckBox, "_applyForeGroundCheckBox");
            this._applyForeGroundCheckBox.Name = "_applyForeGroundCheckBox";
            this._applyForeGroundCheckBox.UseVisualStyleBackColor = true;
            this._applyForeGroundCheckBox.CheckedChanged += new System.EventHandler(this._appluForeGroundCheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._applyForeGroundCheckBox);
            this.groupBox1.Controls.Add(this._backgroundColorButton);
            this.groupBox1.Controls.Add(this._applyBGcolorCheckBox);
            this.groupBox1.Controls.Add(this._foregroundColorBtn);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this._hideReadStatusCheckBox);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // PluginPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel2);
            this.Name = "PluginPropertiesDialog";
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox _hideReadStatusCheckBox;
        private System.Windows.Forms.RadioButton _displayAsTextRB;
        private System.Windows.Forms.RadioButton _displayStatusAsIconRB;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button _foregroundColorBtn;
        private System.Windows.Forms.Button _backgroundColorButton;
        private System.Windows.Forms.CheckBox _applyBGcolorCheckBox;
        private System.Windows.Forms.CheckBox _applyForeGroundCheckBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;

    }
}
