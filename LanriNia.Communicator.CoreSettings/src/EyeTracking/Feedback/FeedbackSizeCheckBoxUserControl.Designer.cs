namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    partial class FeedbackSizeCheckBoxUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackSizeCheckBoxUserControl));
            this._numericUpperBounds = new System.Windows.Forms.NumericUpDown();
            this._numericLowerBounds = new System.Windows.Forms.NumericUpDown();
            this._labelLowerBounds = new System.Windows.Forms.Label();
            this._labelUpperBounds = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpperBounds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericLowerBounds)).BeginInit();
            this.SuspendLayout();
            // 
            // _numericUpperBounds
            // 
            this._numericUpperBounds.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this._numericUpperBounds, "_numericUpperBounds");
            this._numericUpperBounds.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._numericUpperBounds.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._numericUpperBounds.Name = "_numericUpperBounds";
            this._numericUpperBounds.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _numericLowerBounds
            // 
            this._numericLowerBounds.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this._numericLowerBounds, "_numericLowerBounds");
            this._numericLowerBounds.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._numericLowerBounds.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._numericLowerBounds.Name = "_numericLowerBounds";
            this._numericLowerBounds.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _labelLowerBounds
            // 
            resources.ApplyResources(this._labelLowerBounds, "_labelLowerBounds");
            this._labelLowerBounds.Name = "_labelLowerBounds";
            // 
            // _labelUpperBounds
            // 
            resources.ApplyResources(this._labelUpperBounds, "_labelUpperBounds");
            this._labelUpperBounds.Name = "_labelUpperBounds";
            // 
            // FeedbackSizeCheckBoxUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._labelUpperBounds);
            this.Controls.Add(this._labelLowerBounds);
            this.Controls.Add(this._numericUpperBounds);
            this.Controls.Add(this._numericLowerBounds);
            this.Name = "FeedbackSizeButtonUserControl";
            ((System.ComponentModel.ISupportInitialize)(this._numericUpperBounds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericLowerBounds)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.NumericUpDown _numericUpperBounds;
        private System.Windows.Forms.NumericUpDown _numericLowerBounds;
        private System.Windows.Forms.Label _labelLowerBounds;
        private System.Windows.Forms.Label _labelUpperBounds;
    }
}
