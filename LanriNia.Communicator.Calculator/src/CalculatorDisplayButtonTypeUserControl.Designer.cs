namespace LanriNia.Communicator.Calculator
{
	partial class CalculatorDisplayButtonTypeUserControl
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
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalculatorDisplayButtonTypeUserControl));
			this.displayTypeOneRadio = new System.Windows.Forms.RadioButton();
			this.displayTypeTwoRadio = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// displayTypeOneRadio
			// 
			resources.ApplyResources(this.displayTypeOneRadio, "displayTypeOneRadio");
			this.displayTypeOneRadio.Name = "displayTypeOneRadio";
			this.displayTypeOneRadio.UseVisualStyleBackColor = true;
			// 
			// displayTypeTwoRadio
			// 
			resources.ApplyResources(this.displayTypeTwoRadio, "displayTypeTwoRadio");
			this.displayTypeTwoRadio.Name = "displayTypeTwoRadio";
			this.displayTypeTwoRadio.TabStop = true;
			this.displayTypeTwoRadio.UseVisualStyleBackColor = true;
			// 
			// CalculatorDisplayButtonTypeUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.displayTypeTwoRadio);
			this.Controls.Add(this.displayTypeOneRadio);
			this.Name = "CalculatorDisplayButtonTypeUserControl";
			this.Load += new System.EventHandler(this.CalculatorDisplayButtonTypeUserControl_Load);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.RadioButton displayTypeOneRadio;
		private System.Windows.Forms.RadioButton displayTypeTwoRadio;
	}
}
