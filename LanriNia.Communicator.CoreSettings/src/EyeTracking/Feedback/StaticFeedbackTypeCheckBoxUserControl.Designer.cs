namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    partial class StaticFeedbackTypeCheckBoxUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StaticFeedbackTypeCheckBoxUserControl));
            this._radioButtonInvisible = new System.Windows.Forms.RadioButton();
            this._radioButtonCircle = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _radioButtonInvisible
            // 
            resources.ApplyResources(this._radioButtonInvisible, "_radioButtonInvisible");
            this._radioButtonInvisible.Name = "_radioButtonInvisible";
            this._radioButtonInvisible.TabStop = true;
            this._radioButtonInvisible.UseVisualStyleBackColor = true;
            // 
            // _radioButtonCircle
            // 
            resources.ApplyResources(this._radioButtonCircle, "_radioButtonCircle");
            this._radioButtonCircle.Name = "_radioButtonCircle";
            this._radioButtonCircle.TabStop = true;
            this._radioButtonCircle.UseVisualStyleBackColor = true;
            // 
            // StaticFeedbackTypeCheckBoxUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._radioButtonInvisible);
            this.Controls.Add(this._radioButtonCircle);
            this.Name = "StaticFeedbackTypeCheckBoxUserControl";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RadioButton _radioButtonInvisible;
        private System.Windows.Forms.RadioButton _radioButtonCircle;
    }
}
