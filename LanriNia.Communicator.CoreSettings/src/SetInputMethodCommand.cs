/*
 * Stores the input method the active user should get, mouse click, mouse dwell, gaze or scanning,
 * together with a scan switch mode and a flag for keeping the user's current scan mode, and
 * applies it in Execute. All three public methods decode the stored strings through
 * GetInputMethodProperties, which reads the scan mode first and then lets StringToInputMode
 * override it from legacy input values, so old saved commands still decode. ShowDialog always
 * writes the values back in the current integer format. Execute rejects device-switch scanning
 * when the device type is not named IPAQ and leaves the user's options unchanged.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;
using System.Globalization;

namespace LanriNia.Communicator.CoreSettings
{
    /// <summary>
    /// Represents a set input method command and defines it parameters and acts
    /// upon it.
    /// </summary>
    public class SetInputMethodCommand : PluginCommandClass<CoreSettingsDocument>
    {
        #region Constants

        /// <summary>
        /// ShowDialog replaces the whole property list with exactly these three entries.
        /// </summary>
        public const string InputModeProperty = "Method";
        public const string ScanSwitchModeProperty = "ScanSwitchMode";
        public const string UseCurrentScanSwitchModeProperty = "UseCurrentScanSwitchMode";

        // Default values:
        private const VSCommunicatorLib.InputMode InputModeDefault = VSCommunicatorLib.InputMode.MouseClick;
        /// <summary>
        /// Used when the ScanSwitchMode property is absent or does not parse as an integer.
        /// </summary>
        private const VSCommunicatorLib.ScanSwitchModeType ScanSwitchModeDefault = VSCommunicatorLib.ScanSwitchModeType.SCAN_MODE_TYPE_KEYSCAN;

        // Old input method prop values, will be checked One of them will be returned:
        private enum InputModePropertyValue
        {
            /// <summary>
            /// Integer codes stored in the Method property. InputModeToString only ever writes 0,
            /// 1, 2, 8 or 5; the codes 3, 4, 6 and 7 are only read, each meaning scanning with one
            /// specific scan switch mode, and 5 decodes to mouse click.
            /// </summary>
            MouseClick = 0,
            MouseDwell = 1,
            MyTobii = 2,
            OldKeyScan = 3,
            OldMouseScan = 4,
            OldNone = 5,
            OldJoystick = 6,
            OldDeviceSwitch = 7,
            Scanning = 8
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SetInputMethodCommand"/> class.
        /// </summary>
        public SetInputMethodCommand()
            : base(CommandID,
                Properties.Resources.SetInputMethodCommandName,
                Properties.Resources.SetInputMethodCommandDescription,
                Properties.Resources.MainGroup,
                Properties.Resources.SubCommunicatorManagement)
        {
            HasDialog = true;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the GUID describing this kind of a command.
        /// </summary>
        public static string CommandID
        {
            get
            {
                return "{AB78DF80-10DA-405c-93BB-6A7263E918CC}";
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the input method of the active user.
        /// </summary>
        /// <param name="properties">The properties to be used.</param>
        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.ScanSwitchModeType scanSwitchMode;
            VSCommunicatorLib.InputMode inputMode;
            bool useCurrentScanSwitchMode;
            GetInputMethodProperties(properties, out scanSwitchMode, out inputMode, out useCurrentScanSwitchMode);
            
            // The user's current scan mode is read first because, when the flag is set, it is the
            // mode the device check must judge.
            VSCommunicatorLib.ScanSwitchModeType currentScanSwitch = this.Document.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.ScanSwitchMode;
            if (!IsApplicableForCurrentDevice(inputMode, scanSwitchMode, useCurrentScanSwitchMode, currentScanSwitch, LanriNia.Communicator.DeviceAccess.Device.Instance.Type))
            {
                // A rejected combination is dropped silently: neither the input mode nor the scan
                // mode is changed.
                return;
            }
            VSCommunicatorLib.GeneralOptions generalOptions = this.Document.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions;
            generalOptions.InputMode = inputMode;
            // The scan mode is written only for scanning with an explicit mode; with the flag set,
            // or for any other input mode, the user's existing scan mode stays.
            if(inputMode == VSCommunicatorLib.InputMode.Scanning && (!useCurrentScanSwitchMode))
            {
                generalOptions.ScanSwitchMode = scanSwitchMode;
            }
        }

        /// <summary>
        /// Returns false only when the input mode is scanning, the effective scan mode (the current
        /// one if useCurrentScanSwitchMode is set, otherwise the stored one) is device switch, and
        /// the device type's name is not "IPAQ". For example, scanning with the flag set while the
        /// user is already on device switch, on a device of another type, gives false; every
        /// non-scanning input mode gives true.
        /// </summary>
        internal bool IsApplicableForCurrentDevice(
            VSCommunicatorLib.InputMode inputMode,
            VSCommunicatorLib.ScanSwitchModeType scanSwitchMode,
            bool useCurrentScanSwitchMode,
            VSCommunicatorLib.ScanSwitchModeType currentScanSwitchModeType,
            LanriNia.Communicator.DeviceAccess.DeviceType deviceType)
        {
            // Add a check to see if using Device Switch Scan mode, which is not allowed on a non-iPAQ device
            bool isScanMode = inputMode == VSCommunicatorLib.InputMode.Scanning;
            VSCommunicatorLib.ScanSwitchModeType scanMode = useCurrentScanSwitchMode ? currentScanSwitchModeType : scanSwitchMode;
            bool isDeviceSwitchScanMode = scanMode == VSCommunicatorLib.ScanSwitchModeType.SCAN_MODE_TYPE_DEVICE_SWITCH;
            // DeviceType has no IPAQ member (no device reports one), so the device is matched by name.
            bool isIpaq = deviceType.ToString() == "IPAQ";
            if (isScanMode && isDeviceSwitchScanMode)
            {
                if (!isIpaq)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Seeds SetInputMethodDialog with the decoded values. On OK the list is cleared and the
        /// three properties are written in the current format, so legacy values are upgraded on
        /// save; cancel returns false and leaves the list as it was.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            VSCommunicatorLib.ScanSwitchModeType scanSwitchMode;
            VSCommunicatorLib.InputMode inputMode;
            bool useCurrentScanSwitchMode;
            GetInputMethodProperties(properties, out scanSwitchMode, out inputMode, out useCurrentScanSwitchMode);

            SetInputMethodDialog build = new SetInputMethodDialog(inputMode, scanSwitchMode, useCurrentScanSwitchMode);
            build.DialogText = Name;

            var dialog=  build;
            
            
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                properties.Add(new PropertyClass(InputModeProperty, InputModeToString(dialog.InputMode)));
                properties.Add(new PropertyClass(ScanSwitchModeProperty, ScanSwitchModeToString(dialog.ScanSwitchMode)));
                // The flag is stored as bool.ToString text, "True" or "False".
                properties.Add(new PropertyClass(UseCurrentScanSwitchModeProperty, dialog.UseCurrentScanSwitchMode.ToString()));
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// The summary follows the decoded input mode; for scanning it shows the current-mode text
        /// when the flag is set, otherwise the name of the stored scan mode.
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            VSCommunicatorLib.ScanSwitchModeType scanSwitchMode;
            VSCommunicatorLib.InputMode inputMode;

            bool useCurrentScanSwitchMode;
            GetInputMethodProperties(properties, out scanSwitchMode, out inputMode, out useCurrentScanSwitchMode);

            switch (inputMode)
            {
                case VSCommunicatorLib.InputMode.MouseClick:
                    return Properties.Resources.MouseClick;
                case VSCommunicatorLib.InputMode.MouseDwell:
                    return Properties.Resources.MouseDwell;
                case VSCommunicatorLib.InputMode.MyTobii:
                    return Properties.Resources.TobiiGazeInteraction;
                case VSCommunicatorLib.InputMode.Scanning:
                    if (useCurrentScanSwitchMode)
                    {
                        return Properties.Resources.UseCurrentScanSwitchMode;
                    }
                    else
                    {
                        switch (scanSwitchMode)
                        {
                            case VSCommunicatorLib.ScanSwitchModeType.SCAN_MODE_TYPE_KEYSCAN:
                                return Properties.Resources.KeyScan;
                            case VSCommunicatorLib.ScanSwitchModeType.SCAN_MODE_TYPE_JOYSTICK:
                                return Properties.Resources.JoystickScan;
                            case VSCommunicatorLib.ScanSwitchModeType.SCAN_MODE_TYPE_DEVICE_SWITCH:
                                return Properties.Resources.DeviceSwitchScan;
                            case VSCommunicatorLib.ScanSwitchModeType.SCAN_MODE_TYPE_MOUSESCAN:
                                return Properties.Resources.MouseScan;
                        }
                    }
                    // Scanning with a scan mode outside the four known values falls through to
                    // "error", as does an input mode outside the switch.
                    break;
            }
            // Default value
            return "error";
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Maps an InputMode to its stored integer code as invariant-culture text; any mode not
        /// listed keeps OldNone, written as "5", which StringToInputMode decodes back to
        /// MouseClick.
        /// </summary>
        private string InputModeToString(VSCommunicatorLib.InputMode inputMode)
        {
            InputModePropertyValue currentValue = InputModePropertyValue.OldNone;
            
            switch (inputMode)
            {
                case VSCommunicatorLib.InputMode.MouseClick:
                    currentValue = InputModePropertyValue.MouseClick;
                    break;
                case VSCommunicatorLib.InputMode.MouseDwell:
                    currentValue = InputModePropertyValue.MouseDwell;
                    break;
                case VSCommunicatorLib.InputMode.MyTobii:
                    currentValue = InputModePropertyValue.MyTobii;
                    break;
                case VSCommunicatorLib.InputMode.Scanning:
                    currentValue = InputModePropertyValue.Scanning;
                    break;
			}

            return ((int)currentValue).ToString(CultureInfo.InvariantCulture); ;
        }

        private string ScanSwitchModeToString(VSCommunicatorLib.ScanSwitchModeType scanSwitchMode)
        {
            // Writes the enum's numeric value, so the stored text follows the library's numbering
            // of ScanSwitchModeType.
            return ((int)scanSwitchMode).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Decodes the Method value, trying named legacy strings first and integers second. Legacy
        /// scan values set scanSwitchMode through the ref parameter, overriding whatever the
        /// ScanSwitchMode property held, while Scanning (8) leaves it alone. Anything unrecognised,
        /// including the code 5 and other non-numeric text, gives MouseClick.
        /// </summary>
        private VSCommunicatorLib.InputMode StringToInputMode(string propertyValue, ref VSCommunicatorLib.ScanSwitchModeType scanSwitchMode)
        {
            switch (propertyValue)
            {
                //Backwards compatibility.
                case "mouseClick":
                case "none":
                    return VSCommunicatorLib.InputMode.MouseClick;
                case "mouseDwell":
                    return VSCommunicatorLib.InputMode.MouseDwell;
                // The legacy "switchScan" text maps to MyTobii, not to scanning, and does not
                // touch scanSwitchMode.
                case "switchScan":
                    return VSCommunicatorLib.InputMode.MyTobii;
                case "keyScan":
                    scanSwitchMode = VSCommunicatorLib.ScanSwitchModeType.SCAN_MODE_TYPE_KEYSCAN;
                    return VSCommunicatorLib.InputMode.Scanning;
                case "mouseScan":
                    scanSwitchMode = VSCommunicatorLib.ScanSwitchModeType.SCAN_MODE_TYPE_MOUSESCAN;
                    return VSCommunicatorLib.InputMode.Scanning;
                default:
                    int inputValue;
                    if (int.TryParse(propertyValue, out inputValue))
                    {
                        // The parsed integer is cast without a range check; a value outside the
                        // enum matches no case and ends at the MouseClick default.
                        InputModePropertyValue intPropertyValue = (InputModePropertyValue)inputValue;
                        switch (intPropertyValue)
                        {
                            case InputModePropertyValue.MouseClick:
                                return VSCommunicatorLib.InputMode.MouseClick;
                            case InputModePropertyValue.MouseDwell:
                                return VSCommunicatorLib.InputMode.MouseDwell;
                            case InputModePropertyValue.MyTobii:
                                return VSCommunicatorLib.InputMode.MyTobii;
                            case InputModePropertyValue.OldKeyScan:
                                scanSwitchMode = VSCommunicatorLib.ScanSwitchModeType.SCAN_MODE_TYPE_KEYSCAN;
                                return VSCommunicatorLib.InputMode.Scanning;
                            case InputModePropertyValue.OldMouseScan:
                                scanSwitchMode = VSCommunicatorLib.ScanSwitchModeType.SCAN_MODE_TYPE_MOUSESCAN;
                                return VSCommunicatorLib.InputMode.Scanning;
                            case InputModePropertyValue.OldJoystick:
                                scanSwitchMode = VSCommunicatorLib.ScanSwitchModeType.SCAN_MODE_TYPE_JOYSTICK;
                                return VSCommunicatorLib.InputMode.Scanning;
                            case InputModePropertyValue.OldDeviceSwitch:
                                scanSwitchMode = VSCommunicatorLib.ScanSwitchModeType.SCAN_MODE_TYPE_DEVICE_SWITCH;
                                return VSCommunicatorLib.InputMode.Scanning;
                            case InputModePropertyValue.Scanning:
                                return VSCommunicatorLib.InputMode.Scanning;
                        }
                    }
                    break;
            }
            return VSCommunicatorLib.InputMode.MouseClick; // Default
        }

        /// <summary>
        /// Any integer is accepted and cast to ScanSwitchModeType; an undefined value later shows
        /// as "error" in GetDetails. Non-numeric text gives the keyscan default.
        /// </summary>
        private VSCommunicatorLib.ScanSwitchModeType StringToScanSwitchMode(string propertyValue)
        {
            int intValue;
            if (int.TryParse(propertyValue, out intValue))
            {
                return (VSCommunicatorLib.ScanSwitchModeType)intValue;
            }
            else
            {
                return ScanSwitchModeDefault;
            }
        }

        /// <summary>
        /// Gets the input method properties and checks the current values. Ensures that we initialize the 
        /// input method and scanswitch mode with proper backwards compatible values.
        /// </summary>
        /// <param name="properties">The properties to test, with backwards compatibiilty preserved.</param>
        /// <param name="scanSwitchMode">The scan switch mode out parameter.</param>
        /// <param name="inputMode">The input mode out parameter.</param>
        private void GetInputMethodProperties(List<IProperty> properties, out VSCommunicatorLib.ScanSwitchModeType scanSwitchMode, out VSCommunicatorLib.InputMode inputMode, out bool useCurrentScanSwitchMode)
        {
            // Get the property strings
            string scanSwitchModePropertyValue = GetPropertyValue(properties, ScanSwitchModeProperty, ScanSwitchModeToString(ScanSwitchModeDefault));

            // Convert and set the scanswitchmode
            scanSwitchMode = StringToScanSwitchMode(scanSwitchModePropertyValue);

            // Get the input mode
            string inputModePropertyValue = GetPropertyValue(properties, InputModeProperty, InputModeToString(InputModeDefault));
            
            // Convert into input mode
            inputMode = StringToInputMode(inputModePropertyValue, ref scanSwitchMode);

            // Check to see if we should use current scan swtich mode
            const bool isScanSwitchModeCurrent = true;

            // The flag defaults to false for scanning and true otherwise, so a legacy scanning
            // entry with no flag keeps the scan mode decoded above: Method "keyScan" gives
            // Scanning, keyscan and a false flag.
            useCurrentScanSwitchMode = GetPropertyValue(properties, UseCurrentScanSwitchModeProperty, (inputMode == VSCommunicatorLib.InputMode.Scanning) ? !isScanSwitchModeCurrent : isScanSwitchModeCurrent);
        }

        #endregion
    }
}
