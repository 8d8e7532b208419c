/*
 * Dialog that asks for the name of the variable that will receive the Firefox check result,
 * prefilled from the constructor argument.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.Desktop
{
  /// <summary>
  /// Dialog to show for setting data.
  /// </summary>
  public class CheckIsFirefoxInstalledDialog : OKCancleDialog
  {
    private IContainer components = null;
    private Label label1;
    private TextBox _variableNameTextBox;
    #region Public Properties

    /// <summary>
    /// Get the selected variable.
    /// </summary>
    internal string Variable { get; private set; }

    #endregion

    /// <summary>
    /// Constructor.
    /// </summary>
    public CheckIsFirefoxInstalledDialog(string variable)
    {
      InitializeComponent();
			
			// Update members.
      Variable = variable;
      _variableNameTextBox.Text = Variable;

    }

    /// <summary>
    /// Variable only takes the text box value here, so after Cancel it still holds the constructor
    /// argument; setting DialogResult closes the modal dialog.
    /// </summary>
    private void _okButton_Click(object sender, EventArgs e)
    {
      Variable = _variableNameTextBox.Text;
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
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
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this._variableNameTextBox = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // _cancelButton
      // 
      this._cancelButton.Location = new System.Drawing.Point(178, 69);
      // 
      // _okButton
      // 
      this._okButton.Location = new System.Drawing.Point(99, 69);
      this._okButton.Click += new System.EventHandler(this._okButton_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(13, 13);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(77, 13);
      this.label1.TabIndex = 17;
      this.label1.Text = "Variable name:";
      // 
      // _variableNameTextBox
      // 
      this._variableNameTextBox.Location = new System.Drawing.Point(30, 30);
      this._variableNameTextBox.Name = "_variableNameTextBox";
      this._variableNameTextBox.Size = new System.Drawing.Size(222, 20);
      this._variableNameTextBox.TabIndex = 18;
      //
      // CheckIsFirefoxInstalledDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(265, 104);
      this.Controls.Add(this._variableNameTextBox);
      this.Controls.Add(this.label1);
      this.Name = "CheckIsFirefoxInstalledDialog";
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this._variableNameTextBox, 0);
      this.Controls.SetChildIndex(this._okButton, 0);
      this.Controls.SetChildIndex(this._cancelButton, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
