namespace LanriNia.Communicator.GSM.Configure {
    partial class SearchForDeviceDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForDeviceDialog));
            ConnectedDevicesCollection connectedDevicesCollection1 = new ConnectedDevicesCollection();
            this.UnloadTimer = new System.Windows.Forms.Timer(this.components);
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButton_Renamed = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.StatusBar1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this._extendedSearchButton = new System.Windows.Forms.Button();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._progressExtendedSearch = new System.Windows.Forms.ProgressBar();
            this.StartSearchTimer = new System.Windows.Forms.Timer(this.components);
            this._activity = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.connectedDevicesControl1 = new LanriNia.Communicator.GSM.Configure.ConnectedDevicesControl();
            this.StatusBar1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // UnloadTimer
            // 
            this.UnloadTimer.Interval = 200;
            this.UnloadTimer.Tick += new System.EventHandler(this.UnloadTimer_Tick);
            // 
            // OKButton
            // 
            this.OKButton.BackColor = System.Drawing.SystemColors.Control;
            this.OKButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.OKButton.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CancelButton_Renamed
            // 
            this.CancelButton_Renamed.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton_Renamed.Cursor = System.Windows.Forms.Cursors.Default;
            this.CancelButton_Renamed.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton_Renamed.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.CancelButton_Renamed, "CancelButton_Renamed");
            this.CancelButton_Renamed.Name = "CancelButton_Renamed";
            this.CancelButton_Renamed.UseVisualStyleBackColor = false;
            this.CancelButton_Renamed.Click += new System.EventHandler(this.CancelButton_Renamed_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = System.Drawing.SystemColors.Control;
            this.lblDescription.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // StatusBar1
            // 
            this.StatusBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            resources.ApplyResources(this.StatusBar1, "StatusBar1");
            this.StatusBar1.Name = "StatusBar1";
            this.StatusBar1.SizingGrip = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            // 
            // _extendedSearchButton
            // 
            this._extendedSearchButton.BackColor = System.Drawing.SystemColors.Control;
            this._extendedSearchButton.Cursor = System.Windows.Forms.Cursors.Default;
            this._extendedSearchButton.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._extendedSearchButton, "_extendedSearchButton");
            this._extendedSearchButton.Name = "_extendedSearchButton";
            this._extendedSearchButton.UseVisualStyleBackColor = false;
            this._extendedSearchButton.Click += new System.EventHandler(this.ExtendedSearchButton_Click);
            // 
            // _progressExtendedSearch
            // 
            resources.ApplyResources(this._progressExtendedSearch, "_progressExtendedSearch");
            this._progressExtendedSearch.Name = "_progressExtendedSearch";
            // 
            // StartSearchTimer
            // 
            this.StartSearchTimer.Enabled = true;
            this.StartSearchTimer.Interval = 200;
            this.StartSearchTimer.Tick += new System.EventHandler(this.StartSearchTimer_Tick);
            // 
            // _activity
            // 
            resources.ApplyResources(this._activity, "_activity");
            this._activity.Name = "_activity";
            this._activity.ReadOnly = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // connectedDevicesControl1
            // 
            connectedDevicesCollection1.SelectedPort = -1;
            this.connectedDevicesControl1.ConnectedDevices = connectedDevicesCollection1;
            resources.ApplyResources(this.connectedDevicesControl1, "connectedDevicesControl1");
            this.connectedDevicesControl1.Name = "connectedDevicesControl1";
            // 
            // SearchForDeviceDialog
            // 
            this.AcceptButton = this.OKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelButton_Renamed;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._activity);
            this.Controls.Add(this.connectedDevicesControl1);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButton_Renamed);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.StatusBar1);
            this.Controls.Add(this._extendedSearchButton);
            this.Controls.Add(this._progressExtendedSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchForDeviceDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.SearchForDeviceDialog_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SearchForDeviceDialog_FormClosed);
            this.StatusBar1.ResumeLayout(false);
            this.StatusBar1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.Timer UnloadTimer;
        public System.Windows.Forms.Button OKButton;
        public System.Windows.Forms.Button CancelButton_Renamed;
        public System.Windows.Forms.Label lblDescription;
        public System.Windows.Forms.StatusStrip StatusBar1;
        public System.Windows.Forms.Button _extendedSearchButton;
        public System.Windows.Forms.ToolTip ToolTip1;
        public System.Windows.Forms.ProgressBar _progressExtendedSearch;
        public System.Windows.Forms.Timer StartSearchTimer;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private ConnectedDevicesControl connectedDevicesControl1;
        private System.Windows.Forms.TextBox _activity;
        public System.Windows.Forms.PictureBox pictureBox1;
    }
}
