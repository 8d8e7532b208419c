namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    partial class ImeSettingsDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImeSettingsDialog));
            this.radioButtonUseDefault = new System.Windows.Forms.RadioButton();
            this.radioButtonUseCustom = new System.Windows.Forms.RadioButton();
            this.textBoxUseCustom = new System.Windows.Forms.TextBox();
            this.buttonSelectCustom = new System.Windows.Forms.Button();
            this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // radioButtonUseDefault
            // 
            this.radioButtonUseDefault.Checked = true;
            resources.ApplyResources(this.radioButtonUseDefault, "radioButtonUseDefault");
            this.radioButtonUseDefault.Name = "radioButtonUseDefault";
            this.radioButtonUseDefault.TabStop = true;
            this.radioButtonUseDefault.UseVisualStyleBackColor = true;
            this.radioButtonUseDefault.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButtonUseCustom
            // 
            resources.ApplyResources(this.radioButtonUseCustom, "radioButtonUseCustom");
            this.radioButtonUseCustom.Name = "radioButtonUseCustom";
            this.radioButtonUseCustom.TabStop = true;
            this.radioButtonUseCustom.UseVisualStyleBackColor = true;
            this.radioButtonUseCustom.CheckedChanged += new System.EventHandler(this.radioButtonUseCustom_CheckedChanged);
            // 
            // textBoxUseCustom
            // 
            resources.ApplyResources(this.textBoxUseCustom, "textBoxUseCustom");
            this.textBoxUseCustom.Name = "textBoxUseCustom";
            this.textBoxUseCustom.ReadOnly = true;
            // 
            // buttonSelectCustom
            // 
            resources.ApplyResources(this.buttonSelectCustom, "buttonSelectCustom");
            this.buttonSelectCustom.Name = "buttonSelectCustom";
            this.buttonSelectCustom.UseVisualStyleBackColor = true;
            this.buttonSelectCustom.Click += new System.EventHandler(this.buttonSelectCustom_Click);
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider1.Gap = 10;
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // ImeSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this.buttonSelectCustom);
            this.Controls.Add(this.textBoxUseCustom);
            this.Controls.Add(this.radioButtonUseCustom);
            this.Controls.Add(this.radioButtonUseDefault);
            this.Name = "ImeSettingsDialog";
            this.Controls.SetChildIndex(this.radioButtonUseDefault, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.radioButtonUseCustom, 0);
            this.Controls.SetChildIndex(this.textBoxUseCustom, 0);
            this.Controls.SetChildIndex(this.buttonSelectCustom, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton radioButtonUseDefault;
        private System.Windows.Forms.RadioButton radioButtonUseCustom;
        private System.Windows.Forms.TextBox textBoxUseCustom;
        private System.Windows.Forms.Button buttonSelectCustom;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
