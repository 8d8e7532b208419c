/*
 * Presents a command dialog for choosing whether the message window scrolls one page up or one
 * page down, exposed through ScrollDirection. The property translates between two radio buttons
 * and a MessageWindosScrollDirection value, and InitializeComponent checks the page-down button as
 * the default.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.MessageWindow.Dialogs
{
  /// <summary>
  /// Kommandodialog zum Blättern im Nachrichtenfenster
  /// </summary>
  public class ScrollMessageWindowCommandDialog : CommandDialog
  {

    #region Implementation

    public ScrollMessageWindowCommandDialog()
    {
      InitializeComponent();
    }

    /// <summary>
    /// which type of scrolling do we want
    /// </summary>
    public MessageWindosScrollDirection ScrollDirection
    {
      get 
      {       
        // Only the page-up button is tested, so any other state, including neither button being
        // checked, reads as PageDown.
        if (_pageupRadioButton.Checked)
          return MessageWindosScrollDirection.PageUp; 
        else
          return  MessageWindosScrollDirection.PageDown;
      }
      set
      {
        // Every value other than PageUp checks the page-down button, which matches the getter's
        // fallback.
        if (value == MessageWindosScrollDirection.PageUp )
          _pageupRadioButton.Checked = true;
        else
          _pageDownRadioButton.Checked = true;

      }
    }

    #endregion Implementation


    #region Windows Form Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScrollMessageWindowCommandDialog));
      this._pageupRadioButton = new System.Windows.Forms.RadioButton();
      this._pageDownRadioButton = new System.Windows.Forms.RadioButton();
      this.label1 = new System.Windows.Forms.Label();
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
      // _pageupRadioButton
      // 
      resources.ApplyResources(this._pageupRadioButton, "_pageupRadioButton");
      this._pageupRadioButton.Name = "_pageupRadioButton";
      this._pageupRadioButton.UseVisualStyleBackColor = true;
      // 
      // _pageDownRadioButton
      // 
      this._pageDownRadioButton.Checked = true;
      resources.ApplyResources(this._pageDownRadioButton, "_pageDownRadioButton");
      this._pageDownRadioButton.Name = "_pageDownRadioButton";
      this._pageDownRadioButton.TabStop = true;
      this._pageDownRadioButton.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // ScrollMessageWindowCommandDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.label1);
      this.Controls.Add(this._pageDownRadioButton);
      this.Controls.Add(this._pageupRadioButton);
      this.Name = "ScrollMessageWindowCommandDialog";
      this.Controls.SetChildIndex(this._pageupRadioButton, 0);
      this.Controls.SetChildIndex(this._okButton, 0);
      this.Controls.SetChildIndex(this._cancelButton, 0);
      this.Controls.SetChildIndex(this._pageDownRadioButton, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.ResumeLayout(false);

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.RadioButton _pageupRadioButton;
    private System.Windows.Forms.RadioButton _pageDownRadioButton;
    private System.Windows.Forms.Label label1;
  }
}
