namespace LanriNia.Communicator.HomePage.PartnerApplications
{
  partial class LaunchApplicationActionDialog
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaunchApplicationActionDialog));
      this._labelSelectApp = new System.Windows.Forms.Label();
      this._comboBoxPartnerApplications = new System.Windows.Forms.ComboBox();
      this._labelNameHeader = new System.Windows.Forms.Label();
      this._labelName = new System.Windows.Forms.Label();
      this._labelPathHeader = new System.Windows.Forms.Label();
      this._labelPath = new System.Windows.Forms.Label();
      this._pictureBoxAppIcon = new System.Windows.Forms.PictureBox();
      this._toolTipPath = new System.Windows.Forms.ToolTip(this.components);
      this._applicationOnButtonRB = new System.Windows.Forms.RadioButton();
      this._thisAppRB = new System.Windows.Forms.RadioButton();
      ((System.ComponentModel.ISupportInitialize)(this._pictureBoxAppIcon)).BeginInit();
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
      // _labelSelectApp
      // 
      resources.ApplyResources(this._labelSelectApp, "_labelSelectApp");
      this._labelSelectApp.Name = "_labelSelectApp";
      // 
      // _comboBoxPartnerApplications
      // 
      this._comboBoxPartnerApplications.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this._comboBoxPartnerApplications.FormattingEnabled = true;
      resources.ApplyResources(this._comboBoxPartnerApplications, "_comboBoxPartnerApplications");
      this._comboBoxPartnerApplications.Name = "_comboBoxPartnerApplications";
      this._comboBoxPartnerApplications.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
      // 
      // _labelNameHeader
      // 
      resources.ApplyResources(this._labelNameHeader, "_labelNameHeader");
      this._labelNameHeader.Name = "_labelNameHeader";
      // 
      // _labelName
      // 
      this._labelName.AutoEllipsis = true;
      resources.ApplyResources(this._labelName, "_labelName");
      this._labelName.Name = "_labelName";
      // 
      // _labelPathHeader
      // 
      resources.ApplyResources(this._labelPathHeader, "_labelPathHeader");
      this._labelPathHeader.Name = "_labelPathHeader";
      // 
      // _labelPath
      // 
      this._labelPath.AutoEllipsis = true;
      resources.ApplyResources(this._labelPath, "_labelPath");
      this._labelPath.Name = "_labelPath";
      // 
      // _pictureBoxAppIcon
      // 
      resources.ApplyResources(this._pictureBoxAppIcon, "_pictureBoxAppIcon");
      this._pictureBoxAppIcon.Name = "_pictureBoxAppIcon";
      this._pictureBoxAppIcon.TabStop = false;
      // 
      // _applicationOnButtonRB
      // 
      this._applicationOnButtonRB.Checked = true;
      resources.ApplyResources(this._applicationOnButtonRB, "_applicationOnButtonRB");
      this._applicationOnButtonRB.Name = "_applicationOnButtonRB";
      this._applicationOnButtonRB.TabStop = true;
      this._applicationOnButtonRB.UseVisualStyleBackColor = true;
      this._applicationOnButtonRB.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
      // 
      // _thisAppRB
      // 
      resources.ApplyResources(this._thisAppRB, "_thisAppRB");
      this._thisAppRB.Name = "_thisAppRB";
      this._thisAppRB.UseVisualStyleBackColor = true;
      this._thisAppRB.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
      // 
      // LaunchApplicationActionDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._thisAppRB);
      this.Controls.Add(this._applicationOnButtonRB);
      this.Controls.Add(this._labelNameHeader);
      this.Controls.Add(this._labelPath);
      this.Controls.Add(this._labelName);
      this.Controls.Add(this._labelSelectApp);
      this.Controls.Add(this._pictureBoxAppIcon);
      this.Controls.Add(this._labelPathHeader);
      this.Controls.Add(this._comboBoxPartnerApplications);
      this.Name = "LaunchApplicationActionDialog";
      this.Controls.SetChildIndex(this._comboBoxPartnerApplications, 0);
      this.Controls.SetChildIndex(this._labelPathHeader, 0);
      this.Controls.SetChildIndex(this._pictureBoxAppIcon, 0);
      this.Controls.SetChildIndex(this._labelSelectApp, 0);
      this.Controls.SetChildIndex(this._labelName, 0);
      this.Controls.SetChildIndex(this._labelPath, 0);
      this.Controls.SetChildIndex(this._labelNameHeader, 0);
      this.Controls.SetChildIndex(this._applicationOnButtonRB, 0);
      this.Controls.SetChildIndex(this._okButton, 0);
      this.Controls.SetChildIndex(this._cancelButton, 0);
      this.Controls.SetChildIndex(this._thisAppRB, 0);
      ((System.ComponentModel.ISupportInitialize)(this._pictureBoxAppIcon)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label _labelSelectApp;
    private System.Windows.Forms.ComboBox _comboBoxPartnerApplications;
    private System.Windows.Forms.Label _labelNameHeader;
    private System.Windows.Forms.Label _labelName;
    private System.Windows.Forms.Label _labelPathHeader;
    private System.Windows.Forms.Label _labelPath;
    private System.Windows.Forms.PictureBox _pictureBoxAppIcon;
    private System.Windows.Forms.ToolTip _toolTipPath;
    private System.Windows.Forms.RadioButton _applicationOnButtonRB;
    private System.Windows.Forms.RadioButton _thisAppRB;
  }
}
