using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.MessageWindow.Dialogs
{
  /// <summary>
  /// Kommandodialog zum Setzen des aktiven Nachrichtenfensters
  /// </summary>
  public class SetActiveMessageWindowCommandDialog  : CommandDialog
  {
    /// <summary>
    /// The Variables setter replaces this list without copying it, and only the Load handler reads
    /// it. It must be set before the dialog is shown.
    /// </summary>
    private List<IPluginVariable> _pluginVariables = new List<IPluginVariable>(); //Hält einen Liste aller relvanten Variablen für den Kommandodialog
    /// <summary>
    /// Holds a variable ID, not a name. It is used only in Load to preselect the combo box.
    /// </summary>
    private string _currentConnectionVariable = ""; // Variable, die momentan mit dem Commnad verbunden ist.

    public SetActiveMessageWindowCommandDialog()
    {
      InitializeComponent();
    }

    /// <summary>
    /// sets all posible variables to be used in the connected mode
    /// </summary>
    public List<IPluginVariable> Variables
    {
      // A null list would make the foreach in Load throw.
      set { this._pluginVariables = value; }
    }

    /// <summary>
    /// is the variable option selected
    /// </summary>
    public bool Variable
    {
      get { return this._variabelConnectRB.Checked; }
      set { this._variabelConnectRB.Checked = value; }
    }

    /// <summary>
    /// current connected variable
    /// </summary>
    public string ConnectedVariable
    {
      get 
      {
        // The combo box shows names, so the ID is found by a case-insensitive name match, and the
        // first match wins. Returns "" when the variable option is off, nothing is selected or no
        // name matches.
        if (this._variabelConnectRB.Checked && this._variableComboBox.SelectedIndex != -1)
        {
          foreach (IPluginVariable var in _pluginVariables)
          {
            if (string.Compare(var.Name, (string)_variableComboBox.SelectedItem, true) == 0)
              return var.ID;
          }
        }
        return "";

      }
      // Only stored for Load. Reading the property returns the current selection, never this
      // value.
      set { _currentConnectionVariable = value; }
    }

    /// <summary>
    /// indicates if the custom option is checked
    /// </summary>
    public bool Custom
    {
      get
      {
        return _customRadioButton.Checked;
      }
      set
      {
        // Setting false does not check another button, so the group can end up with none checked.
        if (value)
          _customRadioButton.Checked = true;
        else
          _customRadioButton.Checked = false;
      }
    }

    /// <summary>
    /// name of the custom message window
    /// </summary>
    public string CustomName
    {
      get { return _setcustomAsActive.Text; }
      set { _setcustomAsActive.Text = value; }
    }

    /// <summary>
    /// enable and disable elements depending on the current choice of the user
    /// </summary>
    private void _defautRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      // CheckedChanged fires both on the button being checked and on it being unchecked. All three
      // radio handlers route here.
      this.EnableDisable();
    }

    /// <summary>
    /// enable and disable elements depending on the current choice of the user
    /// </summary>
    private void EnableDisable()
    {
      this._variableComboBox.Enabled = this._variabelConnectRB.Checked;

      this._setcustomAsActive.Enabled = this._customRadioButton.Checked;
      // OK is disabled only for a custom name that is empty or whitespace. Variable mode leaves OK
      // enabled even when the combo box has no entries.
      if (this._customRadioButton.Checked)
      {
        if (_setcustomAsActive.Text.Trim().Length == 0)
        {
          this._okButton.Enabled = false;
          return;
        }
      }
      else if (_defautRadioButton.Checked)
      {
        this._okButton.Enabled = true;
        this._setcustomAsActive.Enabled = false;
        return;
      }

      this._okButton.Enabled = true;
    }


    /// <summary>
    /// check if all arguments are valid
    /// </summary>
    private void _setcustomAsActive_TextChanged(object sender, EventArgs e)
    {
      // Also fires when CustomName is set from code, so OK follows the assigned text.
      if (!this._customRadioButton.Checked || this._setcustomAsActive.Text.Trim().Length > 0)
      {
        this._okButton.Enabled = true;
        return;
      }

      this._okButton.Enabled = false;
    }

    /// <summary>
    /// build up the dialog
    /// </summary>
    private void SetActiveMessageWindowCommandDialog_Load(object sender, EventArgs e)
    {
      // i follows the index of each name as it is added to Items. If several IDs match, the last
      // one stays selected.
      int i = 0;
      _variableComboBox.Items.Clear();
      foreach (IPluginVariable var in _pluginVariables)
      {
        _variableComboBox.Items.Add(var.Name);
        if (var.ID.Equals(_currentConnectionVariable))
          _variableComboBox.SelectedIndex = i;
        i++;
      }
      // With no match, the first entry is preselected but the variable option stays unchecked.
      // Otherwise checking it fires CheckedChanged and so updates the enabled states.
      if (_variableComboBox.SelectedIndex == -1)
      {
        if (_variableComboBox.Items.Count > 0)
          _variableComboBox.SelectedIndex = 0;
      }
      else
        _variabelConnectRB.Checked = true;
    }

    /// <summary>
    /// enable and disable elements depending on the current choice of the user
    /// </summary>
    private void _variabelConnectRB_CheckedChanged(object sender, EventArgs e)
    {
      this.EnableDisable();
    }

    /// <summary>
    /// enable and disable elements depending on the current choice of the user
    /// </summary>
    private void _customRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      this.EnableDisable();
    }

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetActiveMessageWindowCommandDialog));
      this._defautRadioButton = new System.Windows.Forms.RadioButton();
      this._customRadioButton = new System.Windows.Forms.RadioButton();
      this._setcustomAsActive = new System.Windows.Forms.TextBox();
      this._variabelConnectRB = new System.Windows.Forms.RadioButton();
      this._variableComboBox = new System.Windows.Forms.ComboBox();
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
      // _defautRadioButton
      // 
      this._defautRadioButton.Checked = true;
      resources.ApplyResources(this._defautRadioButton, "_defautRadioButton");
      this._defautRadioButton.Name = "_defautRadioButton";
      this._defautRadioButton.TabStop = true;
      this._defautRadioButton.UseVisualStyleBackColor = true;
      this._defautRadioButton.CheckedChanged += new System.EventHandler(this._defautRadioButton_CheckedChanged);
      // 
      // _customRadioButton
      // 
      resources.ApplyResources(this._customRadioButton, "_customRadioButton");
      this._customRadioButton.Name = "_customRadioButton";
      this._customRadioButton.TabStop = true;
      this._customRadioButton.UseVisualStyleBackColor = true;
      this._customRadioButton.CheckedChanged += new System.EventHandler(this._customRadioButton_CheckedChanged);
      // 
      // _setcustomAsActive
      // 
      resources.ApplyResources(this._setcustomAsActive, "_setcustomAsActive");
      this._setcustomAsActive.Name = "_setcustomAsActive";
      this._setcustomAsActive.TextChanged += new System.EventHandler(this._setcustomAsActive_TextChanged);
      // 
      // _variabelConnectRB
      // 
      resources.ApplyResources(this._variabelConnectRB, "_variabelConnectRB");
      this._variabelConnectRB.Name = "_variabelConnectRB";
      this._variabelConnectRB.TabStop = true;
      this._variabelConnectRB.UseVisualStyleBackColor = true;
      this._variabelConnectRB.CheckedChanged += new System.EventHandler(this._variabelConnectRB_CheckedChanged);
      // 
      // _variableComboBox
      // 
      this._variableComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this._variableComboBox, "_variableComboBox");
      this._variableComboBox.FormattingEnabled = true;
      this._variableComboBox.Name = "_variableComboBox";
      // 
      // SetActiveMessageWindowCommandDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this._customRadioButton);
      this.Controls.Add(this._variabelConnectRB);
      this.Controls.Add(this._defautRadioButton);
      this.Controls.Add(this._setcustomAsActive);
      this.Controls.Add(this._variableComboBox);
      this.Name = "SetActiveMessageWindowCommandDialog";
      this.Load += new System.EventHandler(this.SetActiveMessageWindowCommandDialog_Load);
      this.Controls.SetChildIndex(this._variableComboBox, 0);
      this.Controls.SetChildIndex(this._setcustomAsActive, 0);
      this.Controls.SetChildIndex(this._defautRadioButton, 0);
      this.Controls.SetChildIndex(this._variabelConnectRB, 0);
      this.Controls.SetChildIndex(this._customRadioButton, 0);
      this.Controls.SetChildIndex(this._okButton, 0);
      this.Controls.SetChildIndex(this._cancelButton, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.RadioButton _defautRadioButton;
    private System.Windows.Forms.RadioButton _customRadioButton;
    private System.Windows.Forms.TextBox _setcustomAsActive;
    private System.Windows.Forms.RadioButton _variabelConnectRB;
    private System.Windows.Forms.ComboBox _variableComboBox;
  }
}
