using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.Desktop
{
  /// <summary>
  /// Dialog to show for command/command with choice.
  /// </summary>
  public class AppScanDialog : CommandDialog
  {
    #region Private Stuff
    private IContainer components = null;
    private CheckBox _miniCheck;
    #endregion

    #region Public Properties

    /// <summary>
    /// Get if minimize.
    /// </summary>
    public bool Minimize
    {
      // Read from the check box each time, so callers get the state the user left it in.
      get { return _miniCheck.Checked; }
    }

    #endregion

    /// <summary>
    /// Standard constructor.
    /// </summary>
    public AppScanDialog(bool minimized)
    {
      InitializeComponent();

      // Set only after InitializeComponent, which creates the check box. When false is passed, the
      // box keeps its unchecked state.
      if (minimized)
      {
        _miniCheck.Checked = true;
      }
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppScanDialog));
      this._miniCheck = new System.Windows.Forms.CheckBox();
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
      // _miniCheck
      // 
      resources.ApplyResources(this._miniCheck, "_miniCheck");
      this._miniCheck.Name = "_miniCheck";
      this._miniCheck.UseVisualStyleBackColor = true;
      // 
      // AppScanDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this._miniCheck);
      this.Name = "AppScanDialog";
      this.Controls.SetChildIndex(this._miniCheck, 0);
      this.Controls.SetChildIndex(this._okButton, 0);
      this.Controls.SetChildIndex(this._cancelButton, 0);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
