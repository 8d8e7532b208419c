namespace LanriNia.Communicator.SkypePlugin.Forms
{
    internal partial class WrongWindowsVersionForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.LinkLabel infoLink;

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
            this.okButton = new System.Windows.Forms.Button();
            this.infoLabel = new System.Windows.Forms.Label();
            this.infoLink = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(98, 66);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(102, 27);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.infoLabel.Location = new System.Drawing.Point(31, 13);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(237, 13);
            this.infoLabel.TabIndex = 1;
            this.infoLabel.Text = "Skype is unavailable on this version of Windows.";
            // 
            // infoLink
            // 
            this.infoLink.AutoSize = true;
            this.infoLink.Location = new System.Drawing.Point(34, 37);
            this.infoLink.Name = "infoLink";
            this.infoLink.Size = new System.Drawing.Size(231, 13);
            this.infoLink.TabIndex = 2;
            this.infoLink.TabStop = true;
            this.infoLink.Text = "You can find more information on this web-page";
            this.infoLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.infoLink_LinkClicked);
            // 
            // WrongWindowsVersionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(299, 103);
            this.Controls.Add(this.infoLink);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WrongWindowsVersionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Skype settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
