namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    internal partial class HomePreviewWithContextUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomePreviewWithContextUserControl));
            this._contextChooser = new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _contextChooser
            // 
            resources.ApplyResources(this._contextChooser, "_contextChooser");
            this._contextChooser.Name = "_contextChooser";
            this._contextChooser.SelectedContentContextName = "";
            this._contextChooser.ContentContextChangedValidityEvent += new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl.ContentContextChangedValidityDelegate(this.OnContextValidityChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // HomePreviewWithContextUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this._contextChooser);
            this.Name = "HomePreviewWithContextUserControl";
            this.Controls.SetChildIndex(this._contextChooser, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl _contextChooser;
      private System.Windows.Forms.Label label1;
   }
}
