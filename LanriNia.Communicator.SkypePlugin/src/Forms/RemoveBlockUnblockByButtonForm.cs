namespace LanriNia.Communicator.SkypePlugin.Forms
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using PluginUtilities;

    /// <summary>
    /// Represents dialog for remove, block or unblock by button type choose.
    /// </summary>
    public partial class RemoveBlockUnblockByButtonForm : CommandDialog
    {
        /// <summary>
        /// Creates new instance.
        /// </summary>
        /// <param name="byType">Choosed by button flag.</param>
        public RemoveBlockUnblockByButtonForm(bool byType)
        {
            this.InitializeComponent();
            // This must follow InitializeComponent, which creates the check box. No CheckedChanged
            // handler is wired in this form, so no other control depends on the flag.
            this._byButtonTypeButton.Checked = byType;
        }

        /// <summary>
        /// Gets choosed by button type flag.
        /// </summary>
        public bool ChoosedByButton
        {
            get
            {
                // This reflects the check box whether the dialog was accepted or cancelled.
                return this._byButtonTypeButton.Checked;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RemoveBlockUnblockByButtonForm));
            this._byButtonTypeButton = new CheckBox();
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
            // _byButtonTypeButton
            // 
            resources.ApplyResources(this._byButtonTypeButton, "_byButtonTypeButton");
            this._byButtonTypeButton.Name = "_byButtonTypeButton";
            this._byButtonTypeButton.UseVisualStyleBackColor = true;
            // 
            // RemoveBlockUnblockByButtonForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._byButtonTypeButton);
            this.Name = "RemoveBlockUnblockByButtonForm";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._byButtonTypeButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        } 
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// By button type checkbox.
        /// </summary>
        private CheckBox _byButtonTypeButton;
    }
}
