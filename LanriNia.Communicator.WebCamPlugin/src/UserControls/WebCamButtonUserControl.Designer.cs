namespace LanriNia.Communicator.WebCamPlugin.UserControls
{
  partial class WebCamButtonUserControl
  {
    private System.ComponentModel.IContainer components;

    #region Component Designer generated code

    /// <summary>Dispose of objects</summary>
        protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>Initialize Components.</summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebCamButtonUserControl));
      this._deviceComboBox = new System.Windows.Forms.ComboBox();
      this.radioShowSelected = new System.Windows.Forms.RadioButton();
      this.label1 = new System.Windows.Forms.Label();
      this.radioAllwayShowThis = new System.Windows.Forms.RadioButton();
      this.SuspendLayout();
      // 
      // _deviceComboBox
      // 
      this._deviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this._deviceComboBox.FormattingEnabled = true;
      resources.ApplyResources(this._deviceComboBox, "_deviceComboBox");
      this._deviceComboBox.Name = "_deviceComboBox";
      // 
      // radioShowSelected
      // 
      this.radioShowSelected.Checked = true;
      resources.ApplyResources(this.radioShowSelected, "radioShowSelected");
      this.radioShowSelected.Name = "radioShowSelected";
      this.radioShowSelected.TabStop = true;
      this.radioShowSelected.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // radioAllwayShowThis
      // 
      resources.ApplyResources(this.radioAllwayShowThis, "radioAllwayShowThis");
      this.radioAllwayShowThis.Name = "radioAllwayShowThis";
      this.radioAllwayShowThis.UseVisualStyleBackColor = true;
      this.radioAllwayShowThis.CheckedChanged += new System.EventHandler(this.radioAllwayShowThis_CheckedChanged);
      // 
      // WebCamButtonUserControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.radioAllwayShowThis);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.radioShowSelected);
      this.Controls.Add(this._deviceComboBox);
      this.Name = "WebCamButtonUserControl";
      this.Load += new System.EventHandler(this.WebCamButtonUserControl_Load);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.ComboBox _deviceComboBox;
    private System.Windows.Forms.RadioButton radioShowSelected;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.RadioButton radioAllwayShowThis;

  }
}
