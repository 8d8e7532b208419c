namespace LanriNia.Communicator.MiscellaneousPlugin.BatteryStatus
{
  partial class BatteryDeviceUserControl : LanriNia.Communicator.PluginBase.ButtonPropertiesUserControl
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BatteryDeviceUserControl ) );
      this._labelSelectBatteryDevice = new System.Windows.Forms.Label();
      this._comboBoxBatteryDevices = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // 
      // _labelSelectBatteryDevice
      // 
      resources.ApplyResources( this._labelSelectBatteryDevice, "_labelSelectBatteryDevice" );
      this._labelSelectBatteryDevice.Name = "_labelSelectBatteryDevice";
      // 
      // _comboBoxBatteryDevices
      // 
      this._comboBoxBatteryDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this._comboBoxBatteryDevices.FormattingEnabled = true;
      resources.ApplyResources( this._comboBoxBatteryDevices, "_comboBoxBatteryDevices" );
      this._comboBoxBatteryDevices.Name = "_comboBoxBatteryDevices";
      // 
      // BatteryDeviceUserControl
      // 
      resources.ApplyResources( this, "$this" );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add( this._comboBoxBatteryDevices );
      this.Controls.Add( this._labelSelectBatteryDevice );
      this.Name = "BatteryDeviceUserControl";
      this.ResumeLayout( false );
    }

    #endregion

    private System.Windows.Forms.Label _labelSelectBatteryDevice;
    private System.Windows.Forms.ComboBox _comboBoxBatteryDevices;
  }
}
