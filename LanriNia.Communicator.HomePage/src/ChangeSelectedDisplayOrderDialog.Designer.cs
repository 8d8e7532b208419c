using LanriNia.Communicator.HomePage.Properties;

namespace LanriNia.Communicator.HomePage
{
    partial class ChangeSelectedDisplayOrderDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeSelectedDisplayOrderDialog));
            this._contentContextChooserUserControl = new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl();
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
            // _contentContextChooserUserControl
            // 
            resources.ApplyResources(this._contentContextChooserUserControl, "_contentContextChooserUserControl");
            this._contentContextChooserUserControl.Name = "_contentContextChooserUserControl";
            this._contentContextChooserUserControl.SelectedContentContextName = "";
            this._contentContextChooserUserControl.ContentContextChangedValidityEvent += new LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl.ContentContextChangedValidityDelegate(this._contentContextChooserUserControl_ContentContextChangedValidityEvent);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ChangeSelectedDisplayOrderDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this._contentContextChooserUserControl);
            this.Name = "ChangeSelectedDisplayOrderDialog";
            this.Controls.SetChildIndex(this._contentContextChooserUserControl, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private LanriNia.Communicator.PluginUtilities.UserControls.ContentContextChooserUserControl _contentContextChooserUserControl;
        private System.Windows.Forms.Label label1;
    }
}
