namespace LanriNia.Communicator.IRPlugin.TransceiverModels.Gewa3
{
    partial class LearnGewaDialog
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LearnGewaDialog));
            this._stateLabel = new System.Windows.Forms.Label();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this._extraOptionsLabel = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._retryButton = new System.Windows.Forms.Button();
            this._useAlternateLearningCheckBox = new System.Windows.Forms.CheckBox();
            this._positioningGuideButton = new System.Windows.Forms.Button();
            this._extraOptionsPanel = new System.Windows.Forms.Panel();
            this._extraOptionsButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._devicePictureBox)).BeginInit();
            this._contentPanel.SuspendLayout();
            this._borderPanel.SuspendLayout();
            this._extraOptionsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _contentPanel
            // 
            this._contentPanel.Controls.Add(this._retryButton);
            this._contentPanel.Controls.Add(this._stateLabel);
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // _stateLabel
            // 
            resources.ApplyResources(this._stateLabel, "_stateLabel");
            this._stateLabel.Name = "_stateLabel";
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 300;
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _extraOptionsLabel
            // 
            this._extraOptionsLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this._extraOptionsLabel.Gap = 10;
            resources.ApplyResources(this._extraOptionsLabel, "_extraOptionsLabel");
            this._extraOptionsLabel.Name = "_extraOptionsLabel";
            this._extraOptionsLabel.Click += new System.EventHandler(this._extraOptionsLabel_Click);
            // 
            // _retryButton
            // 
            resources.ApplyResources(this._retryButton, "_retryButton");
            this._retryButton.Name = "_retryButton";
            this._retryButton.UseVisualStyleBackColor = true;
            this._retryButton.Click += new System.EventHandler(this._retryButton_Click);
            // 
            // _useAlternateLearningCheckBox
            // 
            resources.ApplyResources(this._useAlternateLearningCheckBox, "_useAlternateLearningCheckBox");
            this._useAlternateLearningCheckBox.Name = "_useAlternateLearningCheckBox";
            this._useAlternateLearningCheckBox.UseVisualStyleBackColor = true;
            this._useAlternateLearningCheckBox.CheckedChanged += new System.EventHandler(this._useAlternateLearningCheckBox_CheckedChanged);
            // 
            // _positioningGuideButton
            // 
            resources.ApplyResources(this._positioningGuideButton, "_positioningGuideButton");
            this._positioningGuideButton.Name = "_positioningGuideButton";
            this._positioningGuideButton.UseVisualStyleBackColor = true;
            this._positioningGuideButton.Click += new System.EventHandler(this._positioningGuideButton_Click);
            // 
            // _extraOptionsPanel
            // 
            this._extraOptionsPanel.Controls.Add(this._useAlternateLearningCheckBox);
            this._extraOptionsPanel.Controls.Add(this._positioningGuideButton);
            this._extraOptionsPanel.Controls.Add(this.label1);
            resources.ApplyResources(this._extraOptionsPanel, "_extraOptionsPanel");
            this._extraOptionsPanel.Name = "_extraOptionsPanel";
            // 
            // _extraOptionsButton
            // 
            resources.ApplyResources(this._extraOptionsButton, "_extraOptionsButton");
            this._extraOptionsButton.Name = "_extraOptionsButton";
            this._extraOptionsButton.UseVisualStyleBackColor = true;
            this._extraOptionsButton.Click += new System.EventHandler(this._extraOptionsButton_Click);
            // 
            // LearnGewaDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._extraOptionsButton);
            this.Controls.Add(this._extraOptionsPanel);
            this.Controls.Add(this._extraOptionsLabel);
            this.Name = "LearnGewaDialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LearnGewaDialog_FormClosed);
            this.Load += new System.EventHandler(this.LearnGewaDialog_Load);
            this.Controls.SetChildIndex(this._borderPanel, 0);
            this.Controls.SetChildIndex(this._introTextLabel, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._extraOptionsLabel, 0);
            this.Controls.SetChildIndex(this._extraOptionsPanel, 0);
            this.Controls.SetChildIndex(this._extraOptionsButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this._devicePictureBox)).EndInit();
            this._contentPanel.ResumeLayout(false);
            this._borderPanel.ResumeLayout(false);
            this._extraOptionsPanel.ResumeLayout(false);
            this._extraOptionsPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label _stateLabel;
        private System.Windows.Forms.Timer updateTimer;
        private System.Windows.Forms.Label label1;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider _extraOptionsLabel;
        private System.Windows.Forms.Button _retryButton;
        private System.Windows.Forms.CheckBox _useAlternateLearningCheckBox;
        private System.Windows.Forms.Button _positioningGuideButton;
        private System.Windows.Forms.Panel _extraOptionsPanel;
        private System.Windows.Forms.Button _extraOptionsButton;
    }
}
