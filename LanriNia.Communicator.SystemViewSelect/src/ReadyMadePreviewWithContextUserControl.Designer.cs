namespace LanriNia.Communicator.SystemViewSelect
{
	partial class ReadyMadePreviewWithContextUserControl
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadyMadePreviewWithContextUserControl));
			this._contextChooser = new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _contextChooser
			// 
			resources.ApplyResources(this._contextChooser, "_contextChooser");
			this._contextChooser.Name = "_contextChooser";
			this._contextChooser.SelectedContentContextName = "";
			this._contextChooser.ContentContextChangedValidityEvent += new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl.ContentContextChangedValidityDelegate(this.OnContentContextValidityChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// ReadyMadePreviewWithContextUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label2);
			this.Controls.Add(this._contextChooser);
			this.Name = "ReadyMadePreviewWithContextUserControl";
			this.Controls.SetChildIndex(this._contextChooser, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl _contextChooser;
		private System.Windows.Forms.Label label2;
	}
}
