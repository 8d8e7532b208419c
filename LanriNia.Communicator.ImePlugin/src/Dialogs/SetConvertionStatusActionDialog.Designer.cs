namespace LanriNia.Communicator.ImePlugin.Dialogs
{
	partial class SetConvertionStatusActionDialog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetConvertionStatusActionDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.radioButtonAuto = new System.Windows.Forms.RadioButton();
			this.radioButtonNone = new System.Windows.Forms.RadioButton();
			this.radioButtonToggle = new System.Windows.Forms.RadioButton();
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
			// radioButtonAuto
			// 
			resources.ApplyResources(this.radioButtonAuto, "radioButtonAuto");
			this.radioButtonAuto.Name = "radioButtonAuto";
			this.radioButtonAuto.TabStop = true;
			this.radioButtonAuto.UseVisualStyleBackColor = true;
			// 
			// radioButtonNone
			// 
			resources.ApplyResources(this.radioButtonNone, "radioButtonNone");
			this.radioButtonNone.Name = "radioButtonNone";
			this.radioButtonNone.TabStop = true;
			this.radioButtonNone.UseVisualStyleBackColor = true;
			// 
			// radioButtonToggle
			// 
			resources.ApplyResources(this.radioButtonToggle, "radioButtonToggle");
			this.radioButtonToggle.Name = "radioButtonToggle";
			this.radioButtonToggle.TabStop = true;
			this.radioButtonToggle.UseVisualStyleBackColor = true;
			// 
			// SetConvertionStatusActionDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.radioButtonToggle);
			this.Controls.Add(this.radioButtonNone);
			this.Controls.Add(this.radioButtonAuto);
			this.Controls.Add(this.label1);
			this.Name = "SetConvertionStatusActionDialog";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.radioButtonAuto, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this.radioButtonNone, 0);
			this.Controls.SetChildIndex(this.radioButtonToggle, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioButtonAuto;
		private System.Windows.Forms.RadioButton radioButtonNone;
		private System.Windows.Forms.RadioButton radioButtonToggle;
	}
}
