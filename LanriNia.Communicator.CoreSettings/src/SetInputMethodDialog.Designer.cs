namespace LanriNia.Communicator.CoreSettings
{
    partial class SetInputMethodDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton _mouseScanRadioButton;
        private System.Windows.Forms.RadioButton _myTobiiRadioButton;
        private System.Windows.Forms.RadioButton _keyScanRadioButton;
        private System.Windows.Forms.RadioButton _mouseDwellRadioButton;
        private System.Windows.Forms.RadioButton _mouseClickRadioButton;
        private System.Windows.Forms.RadioButton _joysticScanRadioButton;
        private System.Windows.Forms.RadioButton _iSeriesSwitchScan;
        private System.Windows.Forms.RadioButton _scanningRadioButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton _useInputSettingsRadioButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetInputMethodDialog));
            this._mouseScanRadioButton = new System.Windows.Forms.RadioButton();
            this._myTobiiRadioButton = new System.Windows.Forms.RadioButton();
            this._keyScanRadioButton = new System.Windows.Forms.RadioButton();
            this._mouseDwellRadioButton = new System.Windows.Forms.RadioButton();
            this._mouseClickRadioButton = new System.Windows.Forms.RadioButton();
            this._joysticScanRadioButton = new System.Windows.Forms.RadioButton();
            this._iSeriesSwitchScan = new System.Windows.Forms.RadioButton();
            this._scanningRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._useInputSettingsRadioButton = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // _mouseScanRadioButton
            // 
            resources.ApplyResources(this._mouseScanRadioButton, "_mouseScanRadioButton");
            this._mouseScanRadioButton.Name = "_mouseScanRadioButton";
            this._mouseScanRadioButton.UseVisualStyleBackColor = true;
            // 
            // _myTobiiRadioButton
            // 
            resources.ApplyResources(this._myTobiiRadioButton, "_myTobiiRadioButton");
            this._myTobiiRadioButton.Name = "_myTobiiRadioButton";
            this._myTobiiRadioButton.UseVisualStyleBackColor = true;
            // 
            // _keyScanRadioButton
            // 
            resources.ApplyResources(this._keyScanRadioButton, "_keyScanRadioButton");
            this._keyScanRadioButton.Name = "_keyScanRadioButton";
            this._keyScanRadioButton.UseVisualStyleBackColor = true;
            // 
            // _mouseDwellRadioButton
            // 
            resources.ApplyResources(this._mouseDwellRadioButton, "_mouseDwellRadioButton");
            this._mouseDwellRadioButton.Name = "_mouseDwellRadioButton";
            this._mouseDwellRadioButton.UseVisualStyleBackColor = true;
            // 
            // _mouseClickRadioButton
            // 
            this._mouseClickRadioButton.Checked = true;
            resources.ApplyResources(this._mouseClickRadioButton, "_mouseClickRadioButton");
            this._mouseClickRadioButton.Name = "_mouseClickRadioButton";
            this._mouseClickRadioButton.TabStop = true;
            this._mouseClickRadioButton.UseVisualStyleBackColor = true;
            // 
            // _joysticScanRadioButton
            // 
            resources.ApplyResources(this._joysticScanRadioButton, "_joysticScanRadioButton");
            this._joysticScanRadioButton.Name = "_joysticScanRadioButton";
            this._joysticScanRadioButton.UseVisualStyleBackColor = true;
            // 
            // _iSeriesSwitchScan
            // 
            resources.ApplyResources(this._iSeriesSwitchScan, "_iSeriesSwitchScan");
            this._iSeriesSwitchScan.Name = "_iSeriesSwitchScan";
            this._iSeriesSwitchScan.UseVisualStyleBackColor = true;
            // 
            // _scanningRadioButton
            // 
            resources.ApplyResources(this._scanningRadioButton, "_scanningRadioButton");
            this._scanningRadioButton.Name = "_scanningRadioButton";
            this._scanningRadioButton.TabStop = true;
            this._scanningRadioButton.UseVisualStyleBackColor = true;
            this._scanningRadioButton.CheckedChanged += new System.EventHandler(this._scanningRadioButton_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._useInputSettingsRadioButton);
            this.groupBox1.Controls.Add(this._keyScanRadioButton);
            this.groupBox1.Controls.Add(this._iSeriesSwitchScan);
            this.groupBox1.Controls.Add(this._mouseScanRadioButton);
            this.groupBox1.Controls.Add(this._joysticScanRadioButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // _useInputSettingsRadioButton
            // 
            resources.ApplyResources(this._useInputSettingsRadioButton, "_useInputSettingsRadioButton");
            this._useInputSettingsRadioButton.Name = "_useInputSettingsRadioButton";
            this._useInputSettingsRadioButton.TabStop = true;
            this._useInputSettingsRadioButton.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._scanningRadioButton);
            this.panel1.Controls.Add(this._mouseClickRadioButton);
            this.panel1.Controls.Add(this._mouseDwellRadioButton);
            this.panel1.Controls.Add(this._myTobiiRadioButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // SetInputMethodDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "SetInputMethodDialog";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
