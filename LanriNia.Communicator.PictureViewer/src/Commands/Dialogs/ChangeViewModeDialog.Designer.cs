namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    partial class ChangeViewModeDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeViewModeDialog));
            this._filterNames = new System.Windows.Forms.ComboBox();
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
            // _filterNames
            // 
            this._filterNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._filterNames.FormattingEnabled = true;
            resources.ApplyResources(this._filterNames, "_filterNames");
            this._filterNames.Name = "_filterNames";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ChangeViewModeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._filterNames);
            this.Controls.Add(this.label1);
            this.Name = "ChangeViewModeDialog";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._filterNames, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox _filterNames;
        private System.Windows.Forms.Label label1;

    }
}
