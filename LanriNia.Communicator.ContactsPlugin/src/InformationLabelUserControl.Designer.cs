namespace LanriNia.Communicator.ContactsPlugin
{
  partial class InformationLabelUserControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationLabelUserControl));
      this.nameRadio = new System.Windows.Forms.RadioButton();
      this.emailRadio = new System.Windows.Forms.RadioButton();
      this.phoneNumberRadio = new System.Windows.Forms.RadioButton();
      this.phoneUsageRadio = new System.Windows.Forms.RadioButton();
      this.picturePathRadio = new System.Windows.Forms.RadioButton();
      this.SuspendLayout();
      // 
      // nameRadio
      // 
      resources.ApplyResources(this.nameRadio, "nameRadio");
      this.nameRadio.Name = "nameRadio";
      this.nameRadio.TabStop = true;
      this.nameRadio.UseVisualStyleBackColor = true;
      // 
      // emailRadio
      // 
      resources.ApplyResources(this.emailRadio, "emailRadio");
      this.emailRadio.Name = "emailRadio";
      this.emailRadio.TabStop = true;
      this.emailRadio.UseVisualStyleBackColor = true;
      // 
      // phoneNumberRadio
      // 
      resources.ApplyResources(this.phoneNumberRadio, "phoneNumberRadio");
      this.phoneNumberRadio.Name = "phoneNumberRadio";
      this.phoneNumberRadio.TabStop = true;
      this.phoneNumberRadio.UseVisualStyleBackColor = true;
      // 
      // phoneUsageRadio
      // 
      resources.ApplyResources(this.phoneUsageRadio, "phoneUsageRadio");
      this.phoneUsageRadio.Name = "phoneUsageRadio";
      this.phoneUsageRadio.TabStop = true;
      this.phoneUsageRadio.UseVisualStyleBackColor = true;
      // 
      // picturePathRadio
      // 
      resources.ApplyResources(this.picturePathRadio, "picturePathRadio");
      this.picturePathRadio.Name = "picturePathRadio";
      this.picturePathRadio.TabStop = true;
      this.picturePathRadio.UseVisualStyleBackColor = true;
      // 
      // InformationLabelUserControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.picturePathRadio);
      this.Controls.Add(this.phoneUsageRadio);
      this.Controls.Add(this.phoneNumberRadio);
      this.Controls.Add(this.emailRadio);
      this.Controls.Add(this.nameRadio);
      this.Name = "InformationLabelUserControl";
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.RadioButton nameRadio;
    private System.Windows.Forms.RadioButton emailRadio;
    private System.Windows.Forms.RadioButton phoneNumberRadio;
    private System.Windows.Forms.RadioButton phoneUsageRadio;
    private System.Windows.Forms.RadioButton picturePathRadio;
  }
}
