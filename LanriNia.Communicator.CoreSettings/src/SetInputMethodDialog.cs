/*
 * Dialog for picking an input method and, when scanning is picked, a scan switch mode. The
 * constructor pushes the current values into radio buttons, and the InputMode, ScanSwitchMode and
 * UseCurrentScanSwitchMode properties read the choice back from whichever button is checked. The
 * switch buttons are enabled only while the scanning button is checked, and EnableScanningSettings
 * keeps them in step at construction and on each change of that button.
 */
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CoreSettings
{
    public partial class SetInputMethodDialog : CommandDialog
    {
	private const VSCommunicatorLib.InputMode InputModeDefault = VSCommunicatorLib.InputMode.INPUT_MODE_MOUSECLICK;
	private const VSCommunicatorLib.ScanSwitchModeType ScanSwitchModeDefault = VSCommunicatorLib.ScanSwitchModeType.KEY_SCAN_SWITCH;

	public SetInputMethodDialog(VSCommunicatorLib.InputMode currentInputMode,VSCommunicatorLib.ScanSwitchModeType currentScanSwitchMode, bool useCurrentScanSwitchMode)
        {
	    InitializeComponent();

	    // The use-current button shares a group box with the four switch buttons, so it is set
	    // last: passing true unchecks the switch chosen just before, and ScanSwitchMode then falls
	    // back to KEY_SCAN_SWITCH.
	    this.InputMode = currentInputMode;
	    this.ScanSwitchMode = currentScanSwitchMode;
	    this.UseCurrentScanSwitchMode = useCurrentScanSwitchMode;
	    // This call is needed because the CheckedChanged handler fires only when the scanning
	    // button changes state. With a non-scan mode that button stays unchecked, and without this
	    // call the switch buttons would remain enabled.
	    this.EnableScanningSettings();
        }

	public VSCommunicatorLib.InputMode InputMode
	{
		get
		{
			// The four input buttons share one panel, so at most one is checked; if none is, mouse
			// click is reported.
			if (_mouseClickRadioButton.Checked)
				return VSCommunicatorLib.InputMode.INPUT_MODE_MOUSECLICK;
			else if (_mouseDwellRadioButton.Checked)
				return VSCommunicatorLib.InputMode.INPUT_MODE_MOUSEDWELL;
			else if (_myTobiiRadioButton.Checked)
				return VSCommunicatorLib.InputMode.INPUT_MODE_MYTOBII;
			else if (_scanningRadioButton.Checked)
				return VSCommunicatorLib.InputMode.INPUT_MODE_SCAN;
			else return VSCommunicatorLib.InputMode.INPUT_MODE_MOUSECLICK;
		}
		set
		{
			// Values outside the four cases leave the current selection untouched, which after
			// construction is the designer's default of mouse click.
			switch (value)
			{
				case VSCommunicatorLib.InputMode.INPUT_MODE_MOUSECLICK:
					_mouseClickRadioButton.Checked = true;
					break;
				case VSCommunicatorLib.InputMode.INPUT_MODE_MOUSEDWELL:
					_mouseDwellRadioButton.Checked = true;
					break;
				case VSCommunicatorLib.InputMode.INPUT_MODE_MYTOBII:
					_myTobiiRadioButton.Checked = true;
					break;
				case VSCommunicatorLib.InputMode.INPUT_MODE_SCAN:
					_scanningRadioButton.Checked = true;
					break;
			}
		}
	}

	public VSCommunicatorLib.ScanSwitchModeType ScanSwitchMode
	{
		get
		{
			if (_keyScanRadioButton.Checked)
				return VSCommunicatorLib.ScanSwitchModeType.KEY_SCAN_SWITCH;
			else if (_mouseScanRadioButton.Checked)
				return VSCommunicatorLib.ScanSwitchModeType.MOUSE_SCAN_SWITCH;
			else if (_joysticScanRadioButton.Checked)
				return VSCommunicatorLib.ScanSwitchModeType.JOYSTICK_SCAN_SWITCH;
			else if (_iSeriesSwitchScan.Checked)
				return VSCommunicatorLib.ScanSwitchModeType.ISERIES_GM_SWITCH_SCAN;
			else return VSCommunicatorLib.ScanSwitchModeType.KEY_SCAN_SWITCH;
		}
		set
		{
			// Other values keep the previously checked switch button.
			switch(value)
			{
				case VSCommunicatorLib.ScanSwitchModeType.KEY_SCAN_SWITCH:
					_keyScanRadioButton.Checked = true;
					break;
				case VSCommunicatorLib.ScanSwitchModeType.MOUSE_SCAN_SWITCH:
					_mouseScanRadioButton.Checked = true;
					break;
				case VSCommunicatorLib.ScanSwitchModeType.JOYSTICK_SCAN_SWITCH:
					_joysticScanRadioButton.Checked = true;
					break;
				case VSCommunicatorLib.ScanSwitchModeType.ISERIES_GM_SWITCH_SCAN:
					_iSeriesSwitchScan.Checked = true;
					break;
			}
		}
	}

	public bool UseCurrentScanSwitchMode
	{
		set { this._useInputSettingsRadioButton.Checked = value; }
		get { return this._useInputSettingsRadioButton.Checked; }
	}

        private void _scanningRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            this.EnableScanningSettings();
        }

        /// <summary>
        /// Disabled buttons keep their checked state, so the getters still report the last switch
        /// choice while scanning is off.
        /// </summary>
        private void EnableScanningSettings()
        {
	    this._useInputSettingsRadioButton.Enabled = this._scanningRadioButton.Checked;
            this._keyScanRadioButton.Enabled = this._scanningRadioButton.Checked;
            this._mouseScanRadioButton.Enabled = this._scanningRadioButton.Checked;
            this._joysticScanRadioButton.Enabled = this._scanningRadioButton.Checked;
            this._iSeriesSwitchScan.Enabled = this._scanningRadioButton.Checked;
        }
    }
}
