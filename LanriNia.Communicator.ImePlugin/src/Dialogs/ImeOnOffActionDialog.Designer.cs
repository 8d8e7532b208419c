namespace LanriNia.Communicator.ImePlugin.Dialogs
{
	partial class ImeOnOffActionDialog
	{
		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///  Clean up any resources being used.

		///  </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImeOnOffActionDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.radioButtonImeOn = new System.Windows.Forms.RadioButton();
			this.radioButtonImeOff = new System.Windows.Forms.RadioButton();
			this.radioButtonToggleIme = new System.Windows.Forms.RadioButton();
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
			// radioButtonImeOn
			// 
			resources.ApplyResources(this.radioButtonImeOn, "radioButtonImeOn");
			this.radioButtonImeOn.Name = "radioButtonImeOn";
			this.radioButtonImeOn.TabStop = true;
			this.radioButtonImeOn.UseVisualStyleBackColor = true;
			// 
			// radioButtonImeOff
			// 
			resources.ApplyResources(this.radioButtonImeOff, "radioButtonImeOff");
			this.radioButtonImeOff.Name = "radioButtonImeOff";
			this.radioButtonImeOff.TabStop = true;
			this.radioButtonImeOff.UseVisualStyleBackColor = true;
			// 
			// radioButtonToggleIme
			// 
			resources.ApplyResources(this.radioButtonToggleIme, "radioButtonToggleIme");
			this.radioButtonToggleIme.Name = "radioButtonToggleIme";
			this.radioButtonToggleIme.TabStop = true;
			this.radioButtonToggleIme.UseVisualStyleBackColor = true;
			// 
			// ImeOnOffActionDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.radioButtonToggleIme);
			this.Controls.Add(this.radioButtonImeOff);
			this.Controls.Add(this.radioButtonImeOn);
			this.Controls.Add(this.label1);
			this.Name = "ImeOnOffActionDialog";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.radioButtonImeOn, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this.radioButtonImeOff, 0);
			this.Controls.SetChildIndex(this.radioButtonToggleIme, 0);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioButtonImeOn;
		private System.Windows.Forms.RadioButton radioButtonImeOff;
		private System.Windows.Forms.RadioButton radioButtonToggleIme;
	}
}
