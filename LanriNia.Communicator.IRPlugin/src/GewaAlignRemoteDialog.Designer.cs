namespace LanriNia.Communicator.IRPlugin
{
    partial class GewaAlignRemoteDialog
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GewaAlignRemoteDialog));
            this._desriptionLabel = new System.Windows.Forms.Label();
            this._startButton = new System.Windows.Forms.Button();
            this._stateLabel = new System.Windows.Forms.Label();
            this._alignProgressBar = new System.Windows.Forms.ProgressBar();
            this._progressTimer = new System.Windows.Forms.Timer(this.components);
            this._pressStartLabel = new System.Windows.Forms.Label();
            this._progBarLabel = new System.Windows.Forms.Label();
            this._devicePictureBox = new System.Windows.Forms.PictureBox();
            this._introTextLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._devicePictureBox)).BeginInit();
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
            // _desriptionLabel
            // 
            resources.ApplyResources(this._desriptionLabel, "_desriptionLabel");
            this._desriptionLabel.Name = "_desriptionLabel";
            // 
            // _startButton
            // 
            resources.ApplyResources(this._startButton, "_startButton");
            this._startButton.Name = "_startButton";
            this._startButton.UseVisualStyleBackColor = true;
            this._startButton.Click += new System.EventHandler(this._startButton_Click);
            // 
            // _stateLabel
            // 
            resources.ApplyResources(this._stateLabel, "_stateLabel");
            this._stateLabel.Name = "_stateLabel";
            // 
            // _alignProgressBar
            // 
            resources.ApplyResources(this._alignProgressBar, "_alignProgressBar");
            this._alignProgressBar.Name = "_alignProgressBar";
            // 
            // _progressTimer
            // 
            this._progressTimer.Tick += new System.EventHandler(this._progressTimer_Tick);
            // 
            // _pressStartLabel
            // 
            resources.ApplyResources(this._pressStartLabel, "_pressStartLabel");
            this._pressStartLabel.Name = "_pressStartLabel";
            // 
            // _progBarLabel
            // 
            resources.ApplyResources(this._progBarLabel, "_progBarLabel");
            this._progBarLabel.Name = "_progBarLabel";
            // 
            // _devicePictureBox
            // 
            resources.ApplyResources(this._devicePictureBox, "_devicePictureBox");
            this._devicePictureBox.Name = "_devicePictureBox";
            this._devicePictureBox.TabStop = false;
            // 
            // _introTextLabel
            // 
            resources.ApplyResources(this._introTextLabel, "_introTextLabel");
            this._introTextLabel.Name = "_introTextLabel";
            // 
            // GewaAlignRemoteDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._introTextLabel);
            this.Controls.Add(this._devicePictureBox);
            this.Controls.Add(this._progBarLabel);
            this.Controls.Add(this._pressStartLabel);
            this.Controls.Add(this._alignProgressBar);
            this.Controls.Add(this._stateLabel);
            this.Controls.Add(this._startButton);
            this.Controls.Add(this._desriptionLabel);
            this.Name = "GewaAlignRemoteDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._desriptionLabel, 0);
            this.Controls.SetChildIndex(this._startButton, 0);
            this.Controls.SetChildIndex(this._stateLabel, 0);
            this.Controls.SetChildIndex(this._alignProgressBar, 0);
            this.Controls.SetChildIndex(this._pressStartLabel, 0);
            this.Controls.SetChildIndex(this._progBarLabel, 0);
            this.Controls.SetChildIndex(this._devicePictureBox, 0);
            this.Controls.SetChildIndex(this._introTextLabel, 0);
            ((System.ComponentModel.ISupportInitialize)(this._devicePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label _desriptionLabel;
        private System.Windows.Forms.Button _startButton;
        private System.Windows.Forms.Label _stateLabel;
        private System.Windows.Forms.ProgressBar _alignProgressBar;
        private System.Windows.Forms.Timer _progressTimer;
        private System.Windows.Forms.Label _pressStartLabel;
        private System.Windows.Forms.Label _progBarLabel;
        private System.Windows.Forms.PictureBox _devicePictureBox;
        private System.Windows.Forms.Label _introTextLabel;
    }
}
