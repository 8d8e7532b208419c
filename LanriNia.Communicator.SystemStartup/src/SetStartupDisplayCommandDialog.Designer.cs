namespace LanriNia.Communicator.SystemStartup
{
	partial class SetStartupDisplayCommandDialog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetStartupDisplayCommandDialog));
			this._noDisplayRadio = new System.Windows.Forms.RadioButton();
			this._homeRadio = new System.Windows.Forms.RadioButton();
			this._welcomeRadio = new System.Windows.Forms.RadioButton();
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
			// _noDisplayRadio
			// 
			resources.ApplyResources(this._noDisplayRadio, "_noDisplayRadio");
			this._noDisplayRadio.Name = "_noDisplayRadio";
			this._noDisplayRadio.TabStop = true;
			this._noDisplayRadio.UseVisualStyleBackColor = true;
			// 
			// _homeRadio
			// 
			resources.ApplyResources(this._homeRadio, "_homeRadio");
			this._homeRadio.Name = "_homeRadio";
			this._homeRadio.TabStop = true;
			this._homeRadio.UseVisualStyleBackColor = true;
			// 
			// _welcomeRadio
			// 
			resources.ApplyResources(this._welcomeRadio, "_welcomeRadio");
			this._welcomeRadio.Name = "_welcomeRadio";
			this._welcomeRadio.TabStop = true;
			this._welcomeRadio.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// SetStartupDisplayCommandDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this._noDisplayRadio);
			this.Controls.Add(this._homeRadio);
			this.Controls.Add(this._welcomeRadio);
			this.Name = "SetStartupDisplayCommandDialog";
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._welcomeRadio, 0);
			this.Controls.SetChildIndex(this._homeRadio, 0);
			this.Controls.SetChildIndex(this._noDisplayRadio, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.RadioButton _noDisplayRadio;
		private System.Windows.Forms.RadioButton _homeRadio;
		private System.Windows.Forms.RadioButton _welcomeRadio;
		private System.Windows.Forms.Label label1;

	}
}
