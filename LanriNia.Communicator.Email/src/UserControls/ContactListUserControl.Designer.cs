namespace LanriNia.Communicator.Email.UserControls
{
    partial class ContactListUserControl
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
            this.showPicture = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // showPicture
            // 
            this.showPicture.Checked = true;
            this.showPicture.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showPicture.AutoSize = true;
            this.showPicture.Location = new System.Drawing.Point(3, 3);
            this.showPicture.Text = "Show picture";
            this.showPicture.Name = "showPicture";
            this.showPicture.UseVisualStyleBackColor = true;
            // 
            // ContactListUserControl
            // 
            this.Size = new System.Drawing.Size(200, 30);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.showPicture);
            this.Name = "ContactListUserControl";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox showPicture;

    }
}
