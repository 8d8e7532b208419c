using LanriNia.Communicator.CoreSettings.Properties;
namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    partial class DwellFeedbackTypeDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DwellFeedbackTypeDialog));
            this._radioButtonClock = new System.Windows.Forms.RadioButton();
            this._radioButtonShrinkingDot = new System.Windows.Forms.RadioButton();
            this._radioButtonInvisible = new System.Windows.Forms.RadioButton();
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
            // _radioButtonClock
            // 
            resources.ApplyResources(this._radioButtonClock, "_radioButtonClock");
            this._radioButtonClock.Name = "_radioButtonClock";
            this._radioButtonClock.UseVisualStyleBackColor = true;
            // 
            // _radioButtonShrinkingDot
            // 
            this._radioButtonShrinkingDot.Checked = true;
            resources.ApplyResources(this._radioButtonShrinkingDot, "_radioButtonShrinkingDot");
            this._radioButtonShrinkingDot.Name = "_radioButtonShrinkingDot";
            this._radioButtonShrinkingDot.TabStop = true;
            this._radioButtonShrinkingDot.UseVisualStyleBackColor = true;
            // 
            // _radioButtonInvisible
            // 
            resources.ApplyResources(this._radioButtonInvisible, "_radioButtonInvisible");
            this._radioButtonInvisible.Name = "_radioButtonInvisible";
            this._radioButtonInvisible.UseVisualStyleBackColor = true;
            // 
            // DwellFeedbackTypeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._radioButtonInvisible);
            this.Controls.Add(this._radioButtonShrinkingDot);
            this.Controls.Add(this._radioButtonClock);
            this.Name = "DwellFeedbackTypeDialog";
            this.Tag = "s";
            this.Controls.SetChildIndex(this._radioButtonClock, 0);
            this.Controls.SetChildIndex(this._radioButtonShrinkingDot, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._radioButtonInvisible, 0);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RadioButton _radioButtonClock;
        private System.Windows.Forms.RadioButton _radioButtonShrinkingDot;
        private System.Windows.Forms.RadioButton _radioButtonInvisible;
    }
}
