namespace LanriNia.Communicator.ImePlugin.Dialogs
{
	partial class SetKeyboardModeActionDialog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetKeyboardModeActionDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.radioKana = new System.Windows.Forms.RadioButton();
			this.radioQwertyCapital = new System.Windows.Forms.RadioButton();
			this.radioQwertySmall = new System.Windows.Forms.RadioButton();
			this.radioNumbers = new System.Windows.Forms.RadioButton();
			this.radioSpecial = new System.Windows.Forms.RadioButton();
			this.radioButtonAcorrdingToButton = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.radioButtonToggleSmallLarge = new System.Windows.Forms.RadioButton();
			this.radioButtonLastSelected = new System.Windows.Forms.RadioButton();
			this.radioButtonToggleRomanjiKana = new System.Windows.Forms.RadioButton();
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
			// radioKana
			// 
			resources.ApplyResources(this.radioKana, "radioKana");
			this.radioKana.Name = "radioKana";
			this.radioKana.TabStop = true;
			this.radioKana.UseVisualStyleBackColor = true;
			// 
			// radioQwertyCapital
			// 
			resources.ApplyResources(this.radioQwertyCapital, "radioQwertyCapital");
			this.radioQwertyCapital.Name = "radioQwertyCapital";
			this.radioQwertyCapital.TabStop = true;
			this.radioQwertyCapital.UseVisualStyleBackColor = true;
			// 
			// radioQwertySmall
			// 
			resources.ApplyResources(this.radioQwertySmall, "radioQwertySmall");
			this.radioQwertySmall.Name = "radioQwertySmall";
			this.radioQwertySmall.TabStop = true;
			this.radioQwertySmall.UseVisualStyleBackColor = true;
			// 
			// radioNumbers
			// 
			resources.ApplyResources(this.radioNumbers, "radioNumbers");
			this.radioNumbers.Name = "radioNumbers";
			this.radioNumbers.TabStop = true;
			this.radioNumbers.UseVisualStyleBackColor = true;
			// 
			// radioSpecial
			// 
			resources.ApplyResources(this.radioSpecial, "radioSpecial");
			this.radioSpecial.Name = "radioSpecial";
			this.radioSpecial.TabStop = true;
			this.radioSpecial.UseVisualStyleBackColor = true;
			// 
			// radioButtonAcorrdingToButton
			// 
			resources.ApplyResources(this.radioButtonAcorrdingToButton, "radioButtonAcorrdingToButton");
			this.radioButtonAcorrdingToButton.Name = "radioButtonAcorrdingToButton";
			this.radioButtonAcorrdingToButton.TabStop = true;
			this.radioButtonAcorrdingToButton.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// radioButtonToggleSmallLarge
			// 
			resources.ApplyResources(this.radioButtonToggleSmallLarge, "radioButtonToggleSmallLarge");
			this.radioButtonToggleSmallLarge.Name = "radioButtonToggleSmallLarge";
			this.radioButtonToggleSmallLarge.TabStop = true;
			this.radioButtonToggleSmallLarge.UseVisualStyleBackColor = true;
			// 
			// radioButtonLastSelected
			// 
			resources.ApplyResources(this.radioButtonLastSelected, "radioButtonLastSelected");
			this.radioButtonLastSelected.Name = "radioButtonLastSelected";
			this.radioButtonLastSelected.TabStop = true;
			this.radioButtonLastSelected.UseVisualStyleBackColor = true;
			// 
			// radioButtonToggleRomanjiKana
			// 
			resources.ApplyResources(this.radioButtonToggleRomanjiKana, "radioButtonToggleRomanjiKana");
			this.radioButtonToggleRomanjiKana.Name = "radioButtonToggleRomanjiKana";
			this.radioButtonToggleRomanjiKana.TabStop = true;
			this.radioButtonToggleRomanjiKana.UseVisualStyleBackColor = true;
			// 
			// SetKeyboardModeActionDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.radioButtonToggleRomanjiKana);
			this.Controls.Add(this.radioButtonLastSelected);
			this.Controls.Add(this.radioButtonToggleSmallLarge);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.radioButtonAcorrdingToButton);
			this.Controls.Add(this.radioSpecial);
			this.Controls.Add(this.radioNumbers);
			this.Controls.Add(this.radioQwertySmall);
			this.Controls.Add(this.radioQwertyCapital);
			this.Controls.Add(this.radioKana);
			this.Controls.Add(this.label1);
			this.Name = "SetKeyboardModeActionDialog";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this.radioKana, 0);
			this.Controls.SetChildIndex(this.radioQwertyCapital, 0);
			this.Controls.SetChildIndex(this.radioQwertySmall, 0);
			this.Controls.SetChildIndex(this.radioNumbers, 0);
			this.Controls.SetChildIndex(this.radioSpecial, 0);
			this.Controls.SetChildIndex(this.radioButtonAcorrdingToButton, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.radioButtonToggleSmallLarge, 0);
			this.Controls.SetChildIndex(this.radioButtonLastSelected, 0);
			this.Controls.SetChildIndex(this.radioButtonToggleRomanjiKana, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioKana;
		private System.Windows.Forms.RadioButton radioQwertyCapital;
		private System.Windows.Forms.RadioButton radioQwertySmall;
		private System.Windows.Forms.RadioButton radioNumbers;
		private System.Windows.Forms.RadioButton radioSpecial;
		private System.Windows.Forms.RadioButton radioButtonAcorrdingToButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton radioButtonToggleSmallLarge;
		private System.Windows.Forms.RadioButton radioButtonLastSelected;
		private System.Windows.Forms.RadioButton radioButtonToggleRomanjiKana;
	}
}
