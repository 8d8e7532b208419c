namespace LanriNia.Communicator.PluginHandler.Dialogs
{
  partial class ButtonTypePropertiesDialog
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ButtonTypePropertiesDialog));
      this._locationPanel = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // _cancelButton
      // 
      resources.ApplyResources(this._cancelButton, "_cancelButton");
      // 
      // _okButton
      // 
      resources.ApplyResources(this._okButton, "_okButton");
      this._okButton.Click += new System.EventHandler(this._okButton_Click);
      // 
      // _locationPanel
      // 
      resources.ApplyResources(this._locationPanel, "_locationPanel");
      this._locationPanel.Name = "_locationPanel";
      // 
      // ButtonTypePropertiesDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this._locationPanel);
      this.Name = "ButtonTypePropertiesDialog";
      this.Load += new System.EventHandler(this.ButtonTypePropertiesDialog_Load);
      this.Controls.SetChildIndex(this._locationPanel, 0);
      this.Controls.SetChildIndex(this._okButton, 0);
      this.Controls.SetChildIndex(this._cancelButton, 0);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel _locationPanel;


  }
}
