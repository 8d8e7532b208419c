namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    partial class StaticFeedbackTypeDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StaticFeedbackTypeDialog));
            this._radioButtonInvisible = new System.Windows.Forms.RadioButton();
            this._radioButtonCircle = new System.Windows.Forms.RadioButton();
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
            // _radioButtonInvisible
            // 
            resources.ApplyResources(this._radioButtonInvisible, "_radioButtonInvisible");
            this._radioButtonInvisible.Name = "_radioButtonInvisible";
            this._radioButtonInvisible.UseVisualStyleBackColor = true;
            // 
            // _radioButtonCircle
            // 
            this._radioButtonCircle.Checked = true;
            resources.ApplyResources(this._radioButtonCircle, "_radioButtonCircle");
            this._radioButtonCircle.Name = "_radioButtonCircle";
            this._radioButtonCircle.TabStop = true;
            this._radioButtonCircle.UseVisualStyleBackColor = true;
            // 
            // StaticFeedbackTypeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._radioButtonInvisible);
            this.Controls.Add(this._radioButtonCircle);
            this.Name = "StaticFeedbackTypeDialog";
            this.Controls.SetChildIndex(this._radioButtonCircle, 0);
            this.Controls.SetChildIndex(this._radioButtonInvisible, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton _radioButtonInvisible;
        private System.Windows.Forms.RadioButton _radioButtonCircle;
    }
}
