namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using PluginUtilities;
  using Properties;


  /// <summary>
  /// This class contains the dialog for the level command.
  /// </summary>
  public class LevelDialog : CommandDialog
  {
    private IContainer components;
    private RadioButton _radioButtonAbsolute;
    private RadioButton _radioButtonIncrease;
    private RadioButton _radioButtonDecrease;
    private LevelDropDown _comboBoxValue;

    /// <summary>
    /// Initializes a new instance of the <see cref="LevelDialog"/> class.
    /// </summary>
    public LevelDialog()
    { 
      InitializeComponent();
    } // end of public LevelDialog()

    /// <summary>
    /// Gets or sets the mode for changing the value.
    /// </summary>
    /// <value>The mode for changing the value.</value>
    public ChangeMode Mode
    {
      get
      {
        // Absolute is the fallback when neither the increase nor the decrease button is checked.
        ChangeMode result = ChangeMode.Absolute;
        if ( _radioButtonIncrease.Checked )
        {
          result = ChangeMode.Increase;
        }
        else if ( _radioButtonDecrease.Checked )
        {
          result = ChangeMode.Decrease;
        }

        return result;
      }

      set
      {
        switch ( value )
        {
          case ChangeMode.Absolute:
            _radioButtonAbsolute.Checked = true;
            break;

          case ChangeMode.Increase:
            _radioButtonIncrease.Checked = true;
            break;

          case ChangeMode.Decrease:
            _radioButtonDecrease.Checked = true;
            break;
        }
      }
    }

    /// <summary>
    /// Gets or sets the level value.
    /// </summary>
    /// <value>The level value.</value>
    public int Level
    {
      get
      {
        // Always one of 10, 20, … 100, because the drop-down rounds every value it is given.
        return _comboBoxValue.SelectedItem;
      }

      set
      {
        // Any value is clamped and rounded by LevelDropDown, so 47 selects 50 and 150 selects 100.
        _comboBoxValue.SelectedItem = value;
      }
    }

    /// <summary>
    /// The level choice only matters for an absolute setting, so it is greyed out for increase and
    /// decrease.
    /// </summary>
    private void _radioButtonAbsolute_CheckedChanged( object sender, EventArgs e )
    {
      this._comboBoxValue.Enabled = _radioButtonAbsolute.Checked;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && (this.components != null) )
      {
        this.components.Dispose();
      }

      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager( typeof( LevelDialog ) );
      this._radioButtonAbsolute = new System.Windows.Forms.RadioButton();
      this._radioButtonIncrease = new System.Windows.Forms.RadioButton();
      this._radioButtonDecrease = new System.Windows.Forms.RadioButton();
      this._comboBoxValue = new LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight.LevelDropDown();
      this.SuspendLayout();
      // 
      // _cancelButton
      // 
      resources.ApplyResources( this._cancelButton, "_cancelButton" );
      // 
      // _okButton
      // 
      resources.ApplyResources( this._okButton, "_okButton" );
      // 
      // _radioButtonAbsolute
      // 
      resources.ApplyResources( this._radioButtonAbsolute, "_radioButtonAbsolute" );
      this._radioButtonAbsolute.Name = "_radioButtonAbsolute";
      this._radioButtonAbsolute.TabStop = true;
      this._radioButtonAbsolute.UseVisualStyleBackColor = true;
      this._radioButtonAbsolute.CheckedChanged += new System.EventHandler(this._radioButtonAbsolute_CheckedChanged);
      // 
      // _radioButtonIncrease
      // 
      resources.ApplyResources( this._radioButtonIncrease, "_radioButtonIncrease" );
      this._radioButtonIncrease.Name = "_radioButtonIncrease";
      this._radioButtonIncrease.TabStop = true;
      this._radioButtonIncrease.UseVisualStyleBackColor = true;
      // 
      // _radioButtonDecrease
      // 
      resources.ApplyResources( this._radioButtonDecrease, "_radioButtonDecrease" );
      this._radioButtonDecrease.Name = "_radioButtonDecrease";
      this._radioButtonDecrease.TabStop = true;
      this._radioButtonDecrease.UseVisualStyleBackColor = true;
      // 
      // _comboBoxValue
      // 
      this._comboBoxValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this._comboBoxValue.FormattingEnabled = true;
      resources.ApplyResources( this._comboBoxValue, "_comboBoxValue" );
      this._comboBoxValue.Name = "_comboBoxValue";
      this._comboBoxValue.SelectedItem = 10;
      // 
      // LevelDialog
      // 
      resources.ApplyResources( this, "$this" );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add( this._radioButtonAbsolute );
      this.Controls.Add( this._radioButtonDecrease );
      this.Controls.Add( this._radioButtonIncrease );
      this.Controls.Add( this._comboBoxValue );
      this.Name = "LevelDialog";
      this.Controls.SetChildIndex( this._comboBoxValue, 0 );
      this.Controls.SetChildIndex( this._radioButtonIncrease, 0 );
      this.Controls.SetChildIndex( this._radioButtonDecrease, 0 );
      this.Controls.SetChildIndex( this._radioButtonAbsolute, 0 );
      this.Controls.SetChildIndex( this._okButton, 0 );
      this.Controls.SetChildIndex( this._cancelButton, 0 );
      this.ResumeLayout( false );

    }

    #endregion Windows Form Designer generated code
  } //end of public class LevelDialog : CommandDialog
} // end of namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
