/*
 * Standalone form for choosing a variable name and a Windows version from the list
 * CheckWindowsVersionCommand passes in. The constructor fills the text box and combo box, then
 * preselects the given version, or the first item when it is null. OK stays disabled while the
 * name is empty. Variable and SelectedVersion are copied from the controls only on OK, so after
 * Cancel they keep the constructor's values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.Desktop.Properties;

namespace LanriNia.Communicator.Desktop
{
  public class CheckWindowsVersionCommandDialog : Form
  {
    private readonly List<WindowsVersion> _windowsVersions;
    private IContainer components = null;
    private Label label1;
    private ComboBox windowsVersionComboBox;
    private Label label2;
    private TextBox variableTextBox;
    private Button cancelButton;
    private Button okButton;

    public CheckWindowsVersionCommandDialog(string variable, WindowsVersion selectedWindowsVersion, List<WindowsVersion> windowsVersions)
    {
      InitializeComponent();

      Variable = variable;
      SelectedVersion = selectedWindowsVersion;
      _windowsVersions = windowsVersions;

      variableTextBox.Text = Variable;

      foreach (WindowsVersion windowsVersion in _windowsVersions)
      {
        windowsVersionComboBox.Items.Add(windowsVersion);
      }

      // SelectedIndex 0 needs at least one item; the command's list holds four.
      if (SelectedVersion == null)
      {
        windowsVersionComboBox.SelectedIndex = 0;
      }
      else
      {
        // Selecting by reference matches because the command takes this entry from the same list
        // instance that filled the combo box.
        windowsVersionComboBox.SelectedItem = SelectedVersion;
      }

      okButton.Enabled = (variableTextBox.Text != "");
    }

    internal string Variable { get; private set; }

    internal WindowsVersion SelectedVersion { get; private set; }

    /// <summary>
    /// Setting DialogResult closes the modal form, so the caller reads the copied values after
    /// ShowDialog returns OK.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
      Variable = variableTextBox.Text;
      SelectedVersion = (WindowsVersion)windowsVersionComboBox.SelectedItem;
      DialogResult = DialogResult.OK;
    }

    private void variableTextBox_TextChanged(object sender, EventArgs e)
    {
      okButton.Enabled = (variableTextBox.Text != "");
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckWindowsVersionCommandDialog));
      this.label1 = new System.Windows.Forms.Label();
      this.windowsVersionComboBox = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.variableTextBox = new System.Windows.Forms.TextBox();
      this.cancelButton = new System.Windows.Forms.Button();
      this.okButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // windowsVersionComboBox
      // 
      this.windowsVersionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.windowsVersionComboBox.FormattingEnabled = true;
      resources.ApplyResources(this.windowsVersionComboBox, "windowsVersionComboBox");
      this.windowsVersionComboBox.Name = "windowsVersionComboBox";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // variableTextBox
      // 
      resources.ApplyResources(this.variableTextBox, "variableTextBox");
      this.variableTextBox.Name = "variableTextBox";
      this.variableTextBox.TextChanged += new System.EventHandler(this.variableTextBox_TextChanged);
      // 
      // cancelButton
      // 
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.UseVisualStyleBackColor = true;
      // 
      // okButton
      // 
      resources.ApplyResources(this.okButton, "okButton");
      this.okButton.Name = "okButton";
      this.okButton.UseVisualStyleBackColor = true;
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      // 
      // CheckWindowsVersionCommandDialog
      // 
      this.AcceptButton = this.okButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelButton;
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.variableTextBox);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.windowsVersionComboBox);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CheckWindowsVersionCommandDialog";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
