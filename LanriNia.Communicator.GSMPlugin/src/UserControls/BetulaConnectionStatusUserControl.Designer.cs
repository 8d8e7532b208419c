namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    public partial class BetulaConnectionStatusUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BetulaConnectionStatusUserControl));
            this._connectionStateLable = new System.Windows.Forms.Label();
            this._connectButton = new System.Windows.Forms.Button();
            this._forgetPhoneButton = new System.Windows.Forms.Button();
            this._connectionStateLable2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _connectionStateLable
            // 
            resources.ApplyResources(this._connectionStateLable, "_connectionStateLable");
            this._connectionStateLable.Name = "_connectionStateLable";
            this._connectionStateLable.UseMnemonic = false;
            // 
            // _connectButton
            // 
            resources.ApplyResources(this._connectButton, "_connectButton");
            this._connectButton.Name = "_connectButton";
            this._connectButton.UseVisualStyleBackColor = true;
            this._connectButton.Click += new System.EventHandler(this.ConnectButtonClick);
            // 
            // _forgetPhoneButton
            // 
            resources.ApplyResources(this._forgetPhoneButton, "_forgetPhoneButton");
            this._forgetPhoneButton.Name = "_forgetPhoneButton";
            this._forgetPhoneButton.UseVisualStyleBackColor = true;
            this._forgetPhoneButton.Click += new System.EventHandler(this.ForgetPhoneButtonClick);
            // 
            // _connectionStateLable2
            // 
            resources.ApplyResources(this._connectionStateLable2, "_connectionStateLable2");
            this._connectionStateLable2.Name = "_connectionStateLable2";
            this._connectionStateLable2.UseMnemonic = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._connectionStateLable2);
            this.Controls.Add(this._forgetPhoneButton);
            this.Controls.Add(this._connectButton);
            this.Controls.Add(this._connectionStateLable);
            this.Name = "BetulaConnectionStatusUserControl";
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.Label _connectionStateLable;
        private System.Windows.Forms.Button _connectButton;
        private System.Windows.Forms.Button _forgetPhoneButton;
        public System.Windows.Forms.Label _connectionStateLable2;
    }
}
