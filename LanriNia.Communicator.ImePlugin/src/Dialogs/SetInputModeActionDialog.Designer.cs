namespace LanriNia.Communicator.ImePlugin.Dialogs
{
	partial class SetInputModeActionDialog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetInputModeActionDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.radioButtonHiragana = new System.Windows.Forms.RadioButton();
			this.radioButtonFullWidthKatakana = new System.Windows.Forms.RadioButton();
			this.radioButtonFullWidthAlphanumeric = new System.Windows.Forms.RadioButton();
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
			// radioButtonHiragana
			// 
			resources.ApplyResources(this.radioButtonHiragana, "radioButtonHiragana");
			this.radioButtonHiragana.Name = "radioButtonHiragana";
			this.radioButtonHiragana.TabStop = true;
			this.radioButtonHiragana.UseVisualStyleBackColor = true;
			// 
			// radioButtonFullWidthKatakana
			// 
			resources.ApplyResources(this.radioButtonFullWidthKatakana, "radioButtonFullWidthKatakana");
			this.radioButtonFullWidthKatakana.Name = "radioButtonFullWidthKatakana";
			this.radioButtonFullWidthKatakana.TabStop = true;
			this.radioButtonFullWidthKatakana.UseVisualStyleBackColor = true;
			// 
			// radioButtonFullWidthAlphanumeric
			// 
			resources.ApplyResources(this.radioButtonFullWidthAlphanumeric, "radioButtonFullWidthAlphanumeric");
			this.radioButtonFullWidthAlphanumeric.Name = "radioButtonFullWidthAlphanumeric";
			this.radioButtonFullWidthAlphanumeric.TabStop = true;
			this.radioButtonFullWidthAlphanumeric.UseVisualStyleBackColor = true;
			// 
			// SetInputModeActionDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.radioButtonFullWidthAlphanumeric);
			this.Controls.Add(this.radioButtonFullWidthKatakana);
			this.Controls.Add(this.radioButtonHiragana);
			this.Controls.Add(this.label1);
			this.Name = "SetInputModeActionDialog";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.radioButtonHiragana, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this.radioButtonFullWidthKatakana, 0);
			this.Controls.SetChildIndex(this.radioButtonFullWidthAlphanumeric, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioButtonHiragana;
		private System.Windows.Forms.RadioButton radioButtonFullWidthKatakana;
		private System.Windows.Forms.RadioButton radioButtonFullWidthAlphanumeric;
	}
}
