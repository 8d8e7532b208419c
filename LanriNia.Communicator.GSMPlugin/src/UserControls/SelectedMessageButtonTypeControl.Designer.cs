namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    partial class SelectedMessageButtonTypeControl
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
            this.properties = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // properties
            // 
            this.properties.FormattingEnabled = true;
            this.properties.Location = new System.Drawing.Point(0, 0);
            this.properties.Name = "properties";
            this.properties.Size = new System.Drawing.Size(182, 134);
            this.properties.TabIndex = 0;
            this.properties.SelectedIndexChanged += new System.EventHandler(this.properties_SelectedIndexChanged);
            // 
            // SelectedMessageButtonTypeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.properties);
            this.Name = "SelectedMessageButtonTypeControl";
            this.Load += new System.EventHandler(this.SelectedMessageButtonTypeControl_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox properties;


    }
}
