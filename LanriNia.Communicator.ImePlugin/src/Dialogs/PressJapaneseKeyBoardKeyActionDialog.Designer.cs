namespace LanriNia.Communicator.ImePlugin.Dialogs
{
	partial class PressJapaneseKeyBoardKeyActionDialog
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PressJapaneseKeyBoardKeyActionDialog));
			this._toOtherRadio = new System.Windows.Forms.RadioButton();
			this._toMessageRadio = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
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
			// _toOtherRadio
			// 
			resources.ApplyResources(this._toOtherRadio, "_toOtherRadio");
			this._toOtherRadio.Name = "_toOtherRadio";
			this._toOtherRadio.TabStop = true;
			this._toOtherRadio.UseVisualStyleBackColor = true;
			// 
			// _toMessageRadio
			// 
			resources.ApplyResources(this._toMessageRadio, "_toMessageRadio");
			this._toMessageRadio.Name = "_toMessageRadio";
			this._toMessageRadio.TabStop = true;
			this._toMessageRadio.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// PressJapaneseKeyBoardKeyActionDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.label1);
			this.Controls.Add(this._toOtherRadio);
			this.Controls.Add(this._toMessageRadio);
			this.Name = "PressJapaneseKeyBoardKeyActionDialog";
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._toMessageRadio, 0);
			this.Controls.SetChildIndex(this._toOtherRadio, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.RadioButton _toOtherRadio;
		private System.Windows.Forms.RadioButton _toMessageRadio;
		private System.Windows.Forms.Label label1;
	}
}
