namespace LanriNia.Communicator.Facebook.Forms
{
    partial class Configure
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configure));
            this.logoutButton = new System.Windows.Forms.Button();
            this.loggedInLabel = new System.Windows.Forms.Label();
            this.testButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.removingGroupBox = new System.Windows.Forms.GroupBox();
            this.dataDeletionInfoLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Setup = new System.Windows.Forms.Button();
            this.removingGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // logoutButton
            // 
            resources.ApplyResources(this.logoutButton, "logoutButton");
            this.logoutButton.Name = "logoutButton";
            this.logoutButton.UseVisualStyleBackColor = true;
            this.logoutButton.Click += new System.EventHandler(this.LogoutButtonClick);
            // 
            // loggedInLabel
            // 
            resources.ApplyResources(this.loggedInLabel, "loggedInLabel");
            this.loggedInLabel.Name = "loggedInLabel";
            // 
            // testButton
            // 
            resources.ApplyResources(this.testButton, "testButton");
            this.testButton.Name = "testButton";
            this.testButton.UseVisualStyleBackColor = true;
            this.testButton.Click += new System.EventHandler(this.TestButtonClick);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.CloseButtonClick);
            // 
            // removingGroupBox
            // 
            this.removingGroupBox.Controls.Add(this.dataDeletionInfoLabel);
            this.removingGroupBox.Controls.Add(this.logoutButton);
            resources.ApplyResources(this.removingGroupBox, "removingGroupBox");
            this.removingGroupBox.Name = "removingGroupBox";
            this.removingGroupBox.TabStop = false;
            // 
            // dataDeletionInfoLabel
            // 
            resources.ApplyResources(this.dataDeletionInfoLabel, "dataDeletionInfoLabel");
            this.dataDeletionInfoLabel.Name = "dataDeletionInfoLabel";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Setup);
            this.groupBox1.Controls.Add(this.loggedInLabel);
            this.groupBox1.Controls.Add(this.testButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // Setup
            // 
            resources.ApplyResources(this.Setup, "Setup");
            this.Setup.Name = "Setup";
            this.Setup.UseVisualStyleBackColor = true;
            this.Setup.Click += new System.EventHandler(this.SetupClick);
            // 
            // Configure
            // 
            this.AcceptButton = this.closeButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.removingGroupBox);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Configure";
            this.removingGroupBox.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button logoutButton;
        private System.Windows.Forms.Label loggedInLabel;
        private System.Windows.Forms.Button testButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.GroupBox removingGroupBox;
        private System.Windows.Forms.Label dataDeletionInfoLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button Setup;
    }
}
