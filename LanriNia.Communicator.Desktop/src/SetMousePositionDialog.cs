/*
 * Lets the user choose between moving the pointer to the primary monitor's centre or to a typed
 * X/Y position, and exposes that choice through MovePointerType, Horizontal and Vertical so a
 * caller can preset it or read it back. The constructor fills the screen-size label from a
 * resource template. Changing the radio option runs EnableDisable, which greys out the fields in
 * centre mode. The Test button moves the real cursor using the same choice, and Ctrl+M copies the
 * current cursor position into the fields. The OK and Cancel buttons come from the base
 * CommandDialog and only get their resources applied here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Win32;
using LanriNia.Communicator.Desktop.Properties;

namespace LanriNia.Communicator.Desktop {
  /// <summary>
  /// Dialog for choosing where the pointer goes: the primary screen's centre or a fixed position.
  /// Both position fields are limited to -4000..4000 by their Minimum and Maximum.
  /// </summary>
  public class SetMousePositionDialog : PluginUtilities.CommandDialog {
    private IContainer components;
    private NumericUpDown _xPositionNummericUpDown;
    private NumericUpDown _yPositionNummericUpDown;
    private Label label2;
    private Label label3;
    private Button _testButton;
    private Label label4;
    private Label label5;
    private Label ScreenSizeInfo;
    private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider1;
    private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
    private Label label1;
    private RadioButton _moveToThisRB;
    private RadioButton _moveMiddleRB;

    public SetMousePositionDialog() {
      InitializeComponent();
      // These placeholders in the ScreenSizeInfo resource text are replaced with the primary
      // monitor's height and width in pixels.
      const string macroMonitorHeight = "%d";
      const string macroMonitorWidth = "%a";
      int height = SystemInformation.PrimaryMonitorSize.Height;
      int width = SystemInformation.PrimaryMonitorSize.Width;
      string infoText = DesktopResources.ScreenSizeInfo;
      // Every occurrence is replaced, so a template holding a placeholder twice shows the number
      // twice; a template without the placeholders is shown unchanged.
      infoText = infoText.Replace(macroMonitorHeight, height.ToString());
      infoText = infoText.Replace(macroMonitorWidth, width.ToString());
      ScreenSizeInfo.Text = infoText;
    }

    public MoveType MovePointerType {
      get {
        // Any state other than the centre option being checked counts as MoveToPosition, including
        // neither option checked.
        MoveType moveType = (_moveMiddleRB.Checked) ? MoveType.MoveToMiddleOfScreen : MoveType.MoveToPosition;
        return moveType;
      }
      set {
        // Setting Checked to true on one radio button clears the other in the same container and
        // raises CheckedChanged, so the enabled state of the fields follows without a separate
        // EnableDisable call.
        if (value == MoveType.MoveToMiddleOfScreen)
          _moveMiddleRB.Checked = true;
        else
          _moveToThisRB.Checked = true;
      }
    }

    public int Horizontal {
      get {
        // The cast drops any fractional part of the decimal Value.
        return (int)_xPositionNummericUpDown.Value;
      }
      set {
        // Assigning a value outside -4000..4000 makes the NumericUpDown throw
        // ArgumentOutOfRangeException.
        _xPositionNummericUpDown.Value = value;
      }
    }

    public int Vertical {
      get {
        return (int)_yPositionNummericUpDown.Value;
      }
      set {
        // Same -4000..4000 limit as Horizontal.
        _yPositionNummericUpDown.Value = value;
      }
    }

    /// <summary>
    /// MovePointerType maps the radio buttons onto this: the centre option gives
    /// MoveToMiddleOfScreen, everything else gives MoveToPosition.
    /// </summary>
    public enum MoveType { MoveToMiddleOfScreen, MoveToPosition }

    private void EnableDisable() {
      // The position fields are editable only when the centre option is not selected.
      _yPositionNummericUpDown.Enabled = !_moveMiddleRB.Checked;
      _xPositionNummericUpDown.Enabled = !_moveMiddleRB.Checked;
    }

    private void _testButton_Click(object sender, EventArgs e) {
      // Used only if the primary monitor reports a zero width or height. Otherwise, for example,
      // 1920x1080 gives 960,540.
      const int middleOfMonitor = 500;
      int x = middleOfMonitor, y = middleOfMonitor;
      if (_moveMiddleRB.Checked) {
        int height = SystemInformation.PrimaryMonitorSize.Height;
        int width = SystemInformation.PrimaryMonitorSize.Width;
        if (height != 0 && width != 0) {
          // Integer division rounds down, so an odd size such as 1365x767 gives 682,383.
          x = width / 2;
          y = height / 2;
        }
      } else {
        // The fields are read even though a caller may also have set them through Horizontal and
        // Vertical; the last write wins.
        x = Horizontal;
        y = Vertical;
      }
      // Screen coordinates. In position mode the field values are passed unchanged.
      LanriNia.Communicator.Utilities.Win32.User.SetCursorPos(x, y);
    }

    /// <summary>
    /// Ctrl+M copies the current mouse pointer position into the position fields
    /// </summary>
    private void SetMousePositionDialog_KeyDown(object sender, KeyEventArgs e) {
      LanriNia.Communicator.Utilities.Win32.POINT cursorPosition = new LanriNia.Communicator.Utilities.Win32.POINT();
      // This fires even while a child control has focus, because KeyPreview is set on the form.
      if (e.Control && e.KeyCode == Keys.M) {
        LanriNia.Communicator.Utilities.Win32.User.GetCursorPos(out cursorPosition);
        // The fields are written whatever option is selected, including while they are disabled in
        // centre mode. A cursor coordinate outside -4000..4000, possible on a wide multi-monitor
        // desktop, makes this assignment throw ArgumentOutOfRangeException.
        _xPositionNummericUpDown.Value = cursorPosition.x;
        _yPositionNummericUpDown.Value = cursorPosition.y;
      }
    }

    /// <summary>
    /// Switching options raises both CheckedChanged handlers. EnableDisable gives the same result
    /// either way, so running it twice does no harm.
    /// </summary>
    private void _moveToThisRB_CheckedChanged(object sender, EventArgs e) {
      EnableDisable();
    }

    private void _moveMiddleRB_CheckedChanged(object sender, EventArgs e) {
      EnableDisable();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      // The base form disposes its own controls, including the ones added to Controls in
      // InitializeComponent.
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetMousePositionDialog));
      this._xPositionNummericUpDown = new System.Windows.Forms.NumericUpDown();
      this._yPositionNummericUpDown = new System.Windows.Forms.NumericUpDown();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this._testButton = new System.Windows.Forms.Button();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.ScreenSizeInfo = new System.Windows.Forms.Label();
      this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
      this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
      this.label1 = new System.Windows.Forms.Label();
      this._moveToThisRB = new System.Windows.Forms.RadioButton();
      this._moveMiddleRB = new System.Windows.Forms.RadioButton();
      ((System.ComponentModel.ISupportInitialize)(this._xPositionNummericUpDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._yPositionNummericUpDown)).BeginInit();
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
      // _xPositionNummericUpDown
      // 
      resources.ApplyResources(this._xPositionNummericUpDown, "_xPositionNummericUpDown");
      this._xPositionNummericUpDown.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
      this._xPositionNummericUpDown.Minimum = new decimal(new int[] {
            4000,
            0,
            0,
            -2147483648});
      this._xPositionNummericUpDown.Name = "_xPositionNummericUpDown";
      this._xPositionNummericUpDown.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
      // 
      // _yPositionNummericUpDown
      // 
      resources.ApplyResources(this._yPositionNummericUpDown, "_yPositionNummericUpDown");
      this._yPositionNummericUpDown.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
      this._yPositionNummericUpDown.Minimum = new decimal(new int[] {
            4000,
            0,
            0,
            -2147483648});
      this._yPositionNummericUpDown.Name = "_yPositionNummericUpDown";
      this._yPositionNummericUpDown.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // _testButton
      // 
      resources.ApplyResources(this._testButton, "_testButton");
      this._testButton.Name = "_testButton";
      this._testButton.UseVisualStyleBackColor = true;
      this._testButton.Click += new System.EventHandler(this._testButton_Click);
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // ScreenSizeInfo
      // 
      resources.ApplyResources(this.ScreenSizeInfo, "ScreenSizeInfo");
      this.ScreenSizeInfo.Name = "ScreenSizeInfo";
      // 
      // labelWithDivider1
      // 
      this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.labelWithDivider1.Gap = 10;
      resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
      this.labelWithDivider1.Name = "labelWithDivider1";
      // 
      // labelWithDivider2
      // 
      this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.labelWithDivider2.Gap = 10;
      resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
      this.labelWithDivider2.Name = "labelWithDivider2";
      // 
      // label1
      // 
      this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // _moveToThisRB
      // 
      resources.ApplyResources(this._moveToThisRB, "_moveToThisRB");
      this._moveToThisRB.Name = "_moveToThisRB";
      this._moveToThisRB.TabStop = true;
      this._moveToThisRB.UseVisualStyleBackColor = true;
      this._moveToThisRB.CheckedChanged += new System.EventHandler(this._moveToThisRB_CheckedChanged);
      // 
      // _moveMiddleRB
      // 
      resources.ApplyResources(this._moveMiddleRB, "_moveMiddleRB");
      this._moveMiddleRB.Name = "_moveMiddleRB";
      this._moveMiddleRB.TabStop = true;
      this._moveMiddleRB.UseVisualStyleBackColor = true;
      this._moveMiddleRB.CheckedChanged += new System.EventHandler(this._moveMiddleRB_CheckedChanged);
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._moveMiddleRB);
      this.Controls.Add(this._moveToThisRB);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.labelWithDivider1);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.labelWithDivider2);
      this.Controls.Add(this.label4);
      this.Controls.Add(this._testButton);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.ScreenSizeInfo);
      this.Controls.Add(this.label2);
      this.Controls.Add(this._yPositionNummericUpDown);
      this.Controls.Add(this._xPositionNummericUpDown);
      this.KeyPreview = true;
      this.Name = "SetMousePositionDialog";
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetMousePositionDialog_KeyDown);
      this.Controls.SetChildIndex(this._xPositionNummericUpDown, 0);
      this.Controls.SetChildIndex(this._yPositionNummericUpDown, 0);
      this.Controls.SetChildIndex(this.label2, 0);
      this.Controls.SetChildIndex(this.ScreenSizeInfo, 0);
      this.Controls.SetChildIndex(this.label3, 0);
      this.Controls.SetChildIndex(this._testButton, 0);
      this.Controls.SetChildIndex(this.label4, 0);
      this.Controls.SetChildIndex(this.labelWithDivider2, 0);
      this.Controls.SetChildIndex(this.label5, 0);
      this.Controls.SetChildIndex(this.labelWithDivider1, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this._moveToThisRB, 0);
      this.Controls.SetChildIndex(this._moveMiddleRB, 0);
      this.Controls.SetChildIndex(this._cancelButton, 0);
      this.Controls.SetChildIndex(this._okButton, 0);
      ((System.ComponentModel.ISupportInitialize)(this._xPositionNummericUpDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._yPositionNummericUpDown)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
