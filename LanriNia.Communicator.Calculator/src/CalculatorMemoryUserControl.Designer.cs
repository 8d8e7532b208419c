namespace LanriNia.Communicator.Calculator
{
	partial class CalculatorMemoryUserControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalculatorMemoryUserControl));
			this._visibleCHeckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// _visibleCHeckBox
			// 
			resources.ApplyResources(this._visibleCHeckBox, "_visibleCHeckBox");
			this._visibleCHeckBox.Name = "_visibleCHeckBox";
			this._visibleCHeckBox.UseVisualStyleBackColor = true;
			// 
			// CalculatorMemoryUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._visibleCHeckBox);
			this.Name = "CalculatorMemoryUserControl";
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.CheckBox _visibleCHeckBox;
	}
}
