using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.Desktop
{
  /// <summary>
  /// Dialog to show for command/command with choice.
  /// </summary>
  public class BringWindowToFrontDialog : CommandDialog
  {
    #region Private Stuff
    private IContainer components = null;
    private Label label1;
    private TextBox _windowTitleTextBox;
    #endregion

    #region Constructor
    /// <summary>
    /// Standard constructor.
    /// </summary>
    public BringWindowToFrontDialog()
    {
      InitializeComponent();
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Get/set the window title to text box.
    /// </summary>
    public string WindowTitleText
    {
      // Reads and writes the text box directly; no separate copy of the title is kept.
      get { return _windowTitleTextBox.Text; }
      set { _windowTitleTextBox.Text = value; }
    }
    #endregion

    /// <summary>
    /// Load the form and update ok button.
    /// </summary>
    private void BringWindowToFrontDialog_Load(object sender, EventArgs e)
    {
      // OK starts enabled only if a title is already present; the TextChanged handler keeps it updated.
      this._okButton.Enabled = !string.IsNullOrEmpty(this._windowTitleTextBox.Text);
    }

    /// <summary>
    /// Update ok button state.
    /// </summary>
    private void _windowTitleTextBox_TextChanged(object sender, EventArgs e)
    {
      // Any non-empty text enables OK, whitespace included. Clearing the box disables it again.
      this._okButton.Enabled = !string.IsNullOrEmpty(this._windowTitleTextBox.Text);
    }

    /// <summary>
    /// Clean any resources being used.
    /// </summary>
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
    /// This method is used by the form designer to initialize the dialog controls.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BringWindowToFrontDialog));
      this.label1 = new System.Windows.Forms.Label();
      this._windowTitleTextBox = new System.Windows.Forms.TextBox();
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
      // label1
      // 
      this.label1.AutoEllipsis = true;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // _windowTitleTextBox
      // 
      resources.ApplyResources(this._windowTitleTextBox, "_windowTitleTextBox");
      this._windowTitleTextBox.Name = "_windowTitleTextBox";
      this._windowTitleTextBox.TextChanged += new System.EventHandler(this._windowTitleTextBox_TextChanged);
      // 
      // BringWindowToFrontDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.label1);
      this.Controls.Add(this._windowTitleTextBox);
      this.Name = "BringWindowToFrontDialog";
      this.Load += new System.EventHandler(this.BringWindowToFrontDialog_Load);
      this.Controls.SetChildIndex(this._okButton, 0);
      this.Controls.SetChildIndex(this._cancelButton, 0);
      this.Controls.SetChildIndex(this._windowTitleTextBox, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
