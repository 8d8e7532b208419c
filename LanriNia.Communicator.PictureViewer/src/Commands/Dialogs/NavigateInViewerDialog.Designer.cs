namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    partial class NavigateInViewerDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigateInViewerDialog));
            this._radioNext = new System.Windows.Forms.RadioButton();
            this._radioPrevious = new System.Windows.Forms.RadioButton();
            this._radioTop = new System.Windows.Forms.RadioButton();
            this._radioBottom = new System.Windows.Forms.RadioButton();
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
            // _radioNext
            // 
            resources.ApplyResources(this._radioNext, "_radioNext");
            this._radioNext.Name = "_radioNext";
            this._radioNext.TabStop = true;
            this._radioNext.UseVisualStyleBackColor = true;
            // 
            // _radioPrevious
            // 
            resources.ApplyResources(this._radioPrevious, "_radioPrevious");
            this._radioPrevious.Name = "_radioPrevious";
            this._radioPrevious.TabStop = true;
            this._radioPrevious.UseVisualStyleBackColor = true;
            // 
            // _radioTop
            // 
            resources.ApplyResources(this._radioTop, "_radioTop");
            this._radioTop.Name = "_radioTop";
            this._radioTop.TabStop = true;
            this._radioTop.UseVisualStyleBackColor = true;
            // 
            // _radioBottom
            // 
            resources.ApplyResources(this._radioBottom, "_radioBottom");
            this._radioBottom.Name = "_radioBottom";
            this._radioBottom.TabStop = true;
            this._radioBottom.UseVisualStyleBackColor = true;
            // 
            // NavigateInViewerDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._radioBottom);
            this.Controls.Add(this._radioTop);
            this.Controls.Add(this._radioPrevious);
            this.Controls.Add(this._radioNext);
            this.Name = "NavigateInViewerDialog";
            this.Controls.SetChildIndex(this._radioNext, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._radioPrevious, 0);
            this.Controls.SetChildIndex(this._radioTop, 0);
            this.Controls.SetChildIndex(this._radioBottom, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton _radioNext;
        private System.Windows.Forms.RadioButton _radioPrevious;
        private System.Windows.Forms.RadioButton _radioTop;
        private System.Windows.Forms.RadioButton _radioBottom;
    }
}
