namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    public partial class CallSignalsUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallSignalsUserControl));
            this._playOutgoingRingSignalButton = new System.Windows.Forms.Button();
            this._playIncomingRingSignalButton = new System.Windows.Forms.Button();
            this._browseForOutgoingRingSignal = new System.Windows.Forms.Button();
            this._browseForIncomingRingSignal = new System.Windows.Forms.Button();
            this._outgoingRingSignalFile = new System.Windows.Forms.TextBox();
            this._playOutgoingRingSignalCheckBox = new System.Windows.Forms.CheckBox();
            this._incommingRingSignalFile = new System.Windows.Forms.TextBox();
            this._playIncomingRingSignalCheckbox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _playOutgoingRingSignalButton

            // 
            resources.ApplyResources(this._playOutgoingRingSignalButton, "_playOutgoingRingSignalButton");
            this._playOutgoingRingSignalButton.Name = "_playOutgoingRingSignalButton";
            this._playOutgoingRingSignalButton.UseVisualStyleBackColor = true;
            this._playOutgoingRingSignalButton.Click += new System.EventHandler(this.PlayOutgoingRingSignalButtonClick);
            // 
            // _playIncomingRingSignalButton
            // 
            resources.ApplyResources(this._playIncomingRingSignalButton, "_playIncomingRingSignalButton");
            this._playIncomingRingSignalButton.Name = "_playIncomingRingSignalButton";
            this._playIncomingRingSignalButton.UseVisualStyleBackColor = true;
            this._playIncomingRingSignalButton.Click += new System.EventHandler(this.PlayIncomingRingSignalButtonClick);
            // 
            // _browseForOutgoingRingSignal
            // 
            resources.ApplyResources(this._browseForOutgoingRingSignal, "_browseForOutgoingRingSignal");
            this._browseForOutgoingRingSignal.Name = "_browseForOutgoingRingSignal";
            this._browseForOutgoingRingSignal.UseVisualStyleBackColor = true;
            this._browseForOutgoingRingSignal.Click += new System.EventHandler(this.BrowseForOutgoingRingSignalClick);
            // 
            // _browseForIncomingRingSignal
            // 
            resources.ApplyResources(this._browseForIncomingRingSignal, "_browseForIncomingRingSignal");
            this._browseForIncomingRingSignal.Name = "_browseForIncomingRingSignal";
            this._browseForIncomingRingSignal.UseVisualStyleBackColor = true;
            this._browseForIncomingRingSignal.Click += new System.EventHandler(this.BrowseForIncomingRingSignalClick);
            // 
            // _outgoingRingSignalFile
            // 
            this._outgoingRingSignalFile.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "SoundFileOnRingOut", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._outgoingRingSignalFile, "_outgoingRingSignalFile");
            this._outgoingRingSignalFile.Name = "_outgoingRingSignalFile";
            this._outgoingRingSignalFile.ReadOnly = true;
            this._outgoingRingSignalFile.Text = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.SoundFileOnRingOut;
            // 
            // _playOutgoingRingSignalCheckBox
            // 
            this._playOutgoingRingSignalCheckBox.Checked = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.RingOnOutgoingCall;
            this._playOutgoingRingSignalCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "RingOnOutgoingCall", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._playOutgoingRingSignalCheckBox, "_playOutgoingRingSignalCheckBox");
            this._playOutgoingRingSignalCheckBox.Name = "_playOutgoingRingSignalCheckBox";
            this._playOutgoingRingSignalCheckBox.UseVisualStyleBackColor = true;
            this._playOutgoingRingSignalCheckBox.CheckedChanged += new System.EventHandler(this.PlayOutgoingRingSignalCheckBoxCheckedChanged);
            // 
            // _incommingRingSignalFile
            // 
            this._incommingRingSignalFile.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "SoundFileOnRingIn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._incommingRingSignalFile, "_incommingRingSignalFile");
            this._incommingRingSignalFile.Name = "_incommingRingSignalFile";
            this._incommingRingSignalFile.ReadOnly = true;
            this._incommingRingSignalFile.Text = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.SoundFileOnRingIn;
            // 
            // _playIncomingRingSignalCheckbox
            // 
            this._playIncomingRingSignalCheckbox.Checked = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.RingOnCall;
            this._playIncomingRingSignalCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this._playIncomingRingSignalCheckbox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "RingOnCall", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._playIncomingRingSignalCheckbox, "_playIncomingRingSignalCheckbox");
            this._playIncomingRingSignalCheckbox.Name = "_playIncomingRingSignalCheckbox";
            this._playIncomingRingSignalCheckbox.UseVisualStyleBackColor = true;
            this._playIncomingRingSignalCheckbox.CheckedChanged += new System.EventHandler(this.PlayIncomingRingSignalCheckboxCheckedChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._playOutgoingRingSignalButton);
            this.Controls.Add(this._playIncomingRingSignalButton);
            this.Controls.Add(this._browseForOutgoingRingSignal);
            this.Controls.Add(this._browseForIncomingRingSignal);
            this.Controls.Add(this._outgoingRingSignalFile);
            this.Controls.Add(this._playOutgoingRingSignalCheckBox);
            this.Controls.Add(this._incommingRingSignalFile);
            this.Controls.Add(this._playIncomingRingSignalCheckbox);
            this.Name = "CallSignalsUserControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _playOutgoingRingSignalButton;
        private System.Windows.Forms.Button _playIncomingRingSignalButton;
        private System.Windows.Forms.Button _browseForOutgoingRingSignal;
        private System.Windows.Forms.Button _browseForIncomingRingSignal;
        private System.Windows.Forms.TextBox _outgoingRingSignalFile;
        private System.Windows.Forms.CheckBox _playOutgoingRingSignalCheckBox;
        private System.Windows.Forms.TextBox _incommingRingSignalFile;
        private System.Windows.Forms.CheckBox _playIncomingRingSignalCheckbox;
    }
}
