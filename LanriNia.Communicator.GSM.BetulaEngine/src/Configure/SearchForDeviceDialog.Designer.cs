namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    partial class SearchForDeviceDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForDeviceDialog));
            this._okBtn = new System.Windows.Forms.Button();
            this._cancelBtn = new System.Windows.Forms.Button();
            this._searchBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this._connectionProgress = new System.Windows.Forms.Label();
            this._foundDevicesUserControl = new LanriNia.Communicator.GSM.BetulaEngine.Configure.FoundDevicesUserControl();
            this.SuspendLayout();
            // 
            // _okBtn
            // 
            resources.ApplyResources(this._okBtn, "_okBtn");
            this._okBtn.Name = "_okBtn";
            this._okBtn.UseVisualStyleBackColor = true;
            this._okBtn.Click += new System.EventHandler(this.OkBtnClick);
            // 
            // _cancelBtn
            // 
            this._cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this._cancelBtn, "_cancelBtn");
            this._cancelBtn.Name = "_cancelBtn";
            this._cancelBtn.UseVisualStyleBackColor = true;
            this._cancelBtn.Click += new System.EventHandler(this.CancelBtnClick);
            // 
            // _searchBtn
            // 
            resources.ApplyResources(this._searchBtn, "_searchBtn");
            this._searchBtn.Name = "_searchBtn";
            this._searchBtn.UseVisualStyleBackColor = true;
            this._searchBtn.Click += new System.EventHandler(this.SearchBtnClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _connectionProgress
            // 
            resources.ApplyResources(this._connectionProgress, "_connectionProgress");
            this._connectionProgress.Name = "_connectionProgress";
            this._connectionProgress.UseMnemonic = false;
            // 
            // _foundDevicesUserControl
            // 
            resources.ApplyResources(this._foundDevicesUserControl, "_foundDevicesUserControl");
            this._foundDevicesUserControl.Name = "_foundDevicesUserControl";
            // 
            // SearchForDeviceDialog
            // 
            this.AcceptButton = this._okBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelBtn;
            this.ControlBox = false;
            this.Controls.Add(this._connectionProgress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._foundDevicesUserControl);
            this.Controls.Add(this._searchBtn);
            this.Controls.Add(this._cancelBtn);
            this.Controls.Add(this._okBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchForDeviceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.SearchForDeviceDialogLoad);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button _okBtn;
        private System.Windows.Forms.Button _cancelBtn;
        private System.Windows.Forms.Button _searchBtn;
        private FoundDevicesUserControl _foundDevicesUserControl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _connectionProgress;
    }
}
