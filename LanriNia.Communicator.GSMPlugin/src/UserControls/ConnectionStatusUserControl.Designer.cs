namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    partial class ConnectionStatusUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionStatusUserControl));
            this.label1 = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this._disconnectedColorButton = new System.Windows.Forms.Button();
            this._busyColorButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this._readyColorButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _disconnectedColorButton
            // 
            resources.ApplyResources(this._disconnectedColorButton, "_disconnectedColorButton");
            this._disconnectedColorButton.Name = "_disconnectedColorButton";
            this._disconnectedColorButton.UseVisualStyleBackColor = true;
            this._disconnectedColorButton.Click += new System.EventHandler(this._disconnectedColorButton_Click);
            // 
            // _busyColorButton
            // 
            resources.ApplyResources(this._busyColorButton, "_busyColorButton");
            this._busyColorButton.Name = "_busyColorButton";
            this._busyColorButton.UseVisualStyleBackColor = true;
            this._busyColorButton.Click += new System.EventHandler(this._busyColorButton_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _readyColorButton
            // 
            resources.ApplyResources(this._readyColorButton, "_readyColorButton");
            this._readyColorButton.Name = "_readyColorButton";
            this._readyColorButton.UseVisualStyleBackColor = true;
            this._readyColorButton.Click += new System.EventHandler(this._readyColorButton_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ConnectionStatusUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._readyColorButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._busyColorButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._disconnectedColorButton);
            this.Controls.Add(this.label1);
            this.Name = "ConnectionStatusUserControl";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button _disconnectedColorButton;
        private System.Windows.Forms.Button _busyColorButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button _readyColorButton;
        private System.Windows.Forms.Label label3;


    }
}
