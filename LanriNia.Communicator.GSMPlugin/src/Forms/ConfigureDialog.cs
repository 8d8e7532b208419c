/*
 * Builds a settings dialog that shows either a Bluetooth set of tabs or a serial-port set, chosen
 * once from the document's GetIsTamarin result. Many controls are data-bound to Settings.Default
 * and change it as they are edited, while the greeting mode and log level are written by event
 * handlers. The port, prompt, deleting-action and message-sound choices are exposed as read-only
 * properties for the caller to read. Construction loads the controls from settings and removes the
 * tabs that do not belong to the chosen layout. FormClosed undoes the Bluetooth hooks that
 * construction made.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using LanriNia.Communicator.Utilities.SerialPort;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.GSMPlugin.UserControls;
using Resources = LanriNia.Communicator.GSMPlugin.Properties.Resources;
#endregion

namespace LanriNia.Communicator.GSMPlugin.Forms
{
    /// <summary>
    /// Settings dialog that shows one of two tab sets. The branch is chosen once, in the
    /// constructor, from GetIsTamarin. Most controls are bound straight to Settings.Default with
    /// OnPropertyChanged, so edits reach the settings as they are made, not when the dialog closes.
    /// </summary>
    public class ConfigureDialog : OKCancleDialog
    {
        /// <summary>
        /// Supplies GetIsTamarin, the ConnectionHandler used for device searches, GsmApplication
        /// for the status control and DisplayDocument for the playback-device dialog.
        /// </summary>
        private readonly GSMDocument _document;
        /// <summary>
        /// Fixed for the dialog's lifetime. It decides which tabs remain and whether the closing
        /// cleanup runs.
        /// </summary>
        private readonly bool _isTamarin;
        private IContainer components;
        private TabPage _storageTabPage;
        private Label label8;
        private Panel panel1;
        private RadioButton _deletingUserRadio;
        private RadioButton _deletingPercentRadio;
        private RadioButton _deletingKeepRadio;
        private NumericUpDown _deletePercentUpDown;
        private Label label4;
        private LabelWithDivider labelWithDivider4;
        private TabPage _generalTabPageGSM;
        private Button _selectAutomaticallyButton;
        /// <summary>
        /// DropDownList style means Text always equals one of the items, which SelectedComPort
        /// relies on when it parses the text.
        /// </summary>
        private ComboBox _comPortCombo;
        private Label label1;
        private LabelWithDivider labelWithDivider1;
        private TabControl _settingsTabs;
        private TabPage _tabCalls;
        private Label _callWaitingDeactivatedLabel;
        private CheckBox _enableTelephonyFunctionality;
        private RadioButton _readGreeting;
        private RadioButton _noGreeting;
        private LabelWithDivider _automaticGreetingLabel;
        private TextBox _greetingText;
        private LabelWithDivider _ringSignalsLabel;
        private TabPage _supportTabGsm;
        private LabelWithDivider labelWithDivider6;
        /// <summary>
        /// Its Enabled is bound to LogCommunication, so unchecking logging disables the list at
        /// once.
        /// </summary>
        private ListBox _logLevelList;
        private Button _btnOpenLogFile;
        /// <summary>
        /// Bound to LogCommunication, as _loggBTCheckBox on the Bluetooth support tab is. Only one
        /// of the two remains after the tabs are removed, but both drive the same setting.
        /// </summary>
        private CheckBox checkBox1;
        private Button _btnClearLogFile;
        private TabPage _generalTabPageBT;
        private Label label3;
        private LabelWithDivider labelWithDivider3;
        private Label _btenableddisabledLable;
        private Button _hwOptionsBtn;
        private LabelWithDivider labelWithDivider7;
        private Button _connectToPhoneBT;
        private TabPage _tabMessagesBT;
        private Label label6;
        private LabelWithDivider labelWithDivider11;
        private Panel panel5;
        private RadioButton _promptRadioBT;
        private RadioButton _promptNotRadioBT;
        private CheckBox _informAboutSendingCheckBt;
        private LabelWithDivider labelWithDivider12;
        private LabelWithDivider labelWithDivider13;
        private MessageSignalUserControl _messageSignalUserControlBT;
        private CallSignalsUserControl _callSignalsUserControl;
        private CheckBox _previewCheckBoxBT;
        private LabelWithDivider labelWithDivider14;
        private BetulaConnectionStatusUserControl _betulaConnectionStatusUserControl;
        private TabPage _supportTabBT;
        private Button _clearLogFileBt;
        private Button _openLogFileBt;
        private CheckBox _loggBTCheckBox;
        private LabelWithDivider labelWithDivider2;
        private Button _tcSoundSettingsButton;

        /// <summary>
        /// Order matters here. InitializeComponent must run before any control is touched. The
        /// radio buttons must be set before EnableAndDisable, because it reads their Checked state.
        /// </summary>
        public ConfigureDialog(GSMDocument document)
        {
            // This also hooks the CheckedChanged and SelectedIndexChanged handlers, so every later
            // Checked or SelectedIndex assignment in the constructor runs them.
            InitializeComponent();

            _document = document;

            // The result is kept in a field because ConfigureDialogFormClosed needs the same branch
            // to undo what SetUpTamarin hooked.
            _isTamarin = _document.GetIsTamarin();

            // Both branches keep the Calls and Messages tabs. Each branch removes only the pages
            // of the other layout.
            if (_isTamarin)
            {
                SetUpTamarin();
            }
            else
            {
                SetUpNotTamarin();
            }

            // Invalid and unknown values both fall back to no greeting. Setting Checked raises the
            // CheckedChanged handlers, and those write the mode back into Settings.Default.
            switch (Settings.Default.IncommingCallGreetingMode)
            {
                case GreetingMode.Invalid:
                    _noGreeting.Checked = true;
                    break;
                // The designer already checks _noGreeting, so assigning true here raises no
                // CheckedChanged. For Invalid, None and unknown values the stored mode is left as
                // it is. Only the ReadMessage case changes the radios, and that runs both greeting
                // handlers.
                case GreetingMode.None:
                    _noGreeting.Checked = true;
                    break;
                case GreetingMode.ReadMessage:
                    _readGreeting.Checked = true;
                    break;
                default:
                    _noGreeting.Checked = true;
                    break;
            }

            // The list must be filled before SelectedIndex is set, or the index is out of range.
            PopulateLogLevelList();
            // LogLevel is stored 1-based and the list is 0-based. For example, LogLevel 1 selects
            // index 0, the first item added in PopulateLogLevelList, and LogLevel 4 selects index
            // 3. Reordering the items there changes what every stored level means.
            _logLevelList.SelectedIndex = Settings.Default.LogLevel - 1;

            // This call is still needed when no CheckedChanged fired above, as on the no-greeting
            // path, so the enabled state always matches the loaded values.
            EnableAndDisable();
        }

        /// <summary>
        /// Bluetooth layout. It hooks availability changes and drops the GSM-only tabs.
        /// </summary>
        private void SetUpTamarin()
        {
            // When BlueTooth is null, nothing is hooked, and the label and buttons keep their
            // designer state.
            if (Device.Instance.BlueTooth != null)
            {
                // This subscription is on a long-lived device object. ConfigureDialogFormClosed
                // removes it again, which keeps the handler from running against a closed form.
                Device.Instance.BlueTooth.IsAvailableChanged += OnBluetoothAvailabilityChanged;
                // The event reports only later changes, so the current state is applied once here.
                UpdateBluetoothEnabledDiabled(Device.Instance.BlueTooth.IsAvailable);
            }
            // This runs even when BlueTooth is null. ConfigureDialogFormClosed calls Uninitialize
            // under the same _isTamarin test.
            _betulaConnectionStatusUserControl.Initialize(_document.GsmApplication);
            // This button sits on the Calls tab, which both layouts keep, so it is shown or hidden
            // rather than removed.
            _tcSoundSettingsButton.Visible = true;
            SetupRadioButtonsTamarin();
           
            // Tab pages are removed rather than hidden, because a TabPage's Visible does not hide
            // its tab header.
            _settingsTabs.Controls.Remove(_generalTabPageGSM);
            _settingsTabs.Controls.Remove(_storageTabPage);
            _settingsTabs.Controls.Remove(_supportTabGsm);
        }

        private void OnBluetoothAvailabilityChanged(bool isAvailable)
        {
            UpdateBluetoothEnabledDiabled(isAvailable);
        }

        private void UpdateBluetoothEnabledDiabled(bool isAvailable)
        {
            if (isAvailable == true)
            {
                OnBluetoothEnabled();
            }
            else
            {
                OnBluetoothDisabled();
            }
        }

        private void OnBluetoothDisabled()
        {
            // BluetoothDisabledEnabled is a format string with one placeholder, which receives the
            // Disabled or Enabled text.
            _btenableddisabledLable.Text = string.Format(Resources.BluetoothDisabledEnabled,
                                                         Resources.Disabled);
            _betulaConnectionStatusUserControl.Enabled = false;
            _connectToPhoneBT.Enabled = false;
            // Only these three controls follow availability. _hwOptionsBtn stays enabled in both
            // states.
            label3.Enabled = false;
        }

        private void OnBluetoothEnabled()
        {
            _btenableddisabledLable.Text = string.Format(Resources.BluetoothDisabledEnabled,
                                                         Resources.Enabled);
            _betulaConnectionStatusUserControl.Enabled = true;
            _connectToPhoneBT.Enabled = true;
            label3.Enabled = true;
        }

        /// <summary>
        /// Serial-port layout. It drops the Bluetooth-only tabs and fills the port list.
        /// </summary>
        private void SetUpNotTamarin()
        {
            // It is hidden because it stays on the shared Calls tab.
            _tcSoundSettingsButton.Visible = false;
            SetupRadioButtonsGsm();
            // Only this layout loads DeletingMessagesAction. The storage tab that shows it is
            // removed in the Bluetooth layout.
            SetupDeleteMessageActions();
           
            _settingsTabs.Controls.Remove(_generalTabPageBT);
            _settingsTabs.Controls.Remove(_supportTabBT);
            // The list is rebuilt from the ports present each time the dialog is constructed.
            SetupComPort();
        }

        /// <summary>
        /// Both layouts drive the same prompt radio buttons, since the messages tab is shared.
        /// </summary>
        private void SetupRadioButtonsGsm()
        {
            if (Settings.Default.PromptOutboxOnConnect == true)
            {
                _promptRadioBT.Checked = true;
            }
            else
            {
                _promptNotRadioBT.Checked = true;
            }
        }
        /// <summary>
        /// The body is the same as SetupRadioButtonsGsm. The designer starts with _promptNotRadioBT
        /// checked, so a false setting changes nothing.
        /// </summary>
        private void SetupRadioButtonsTamarin()
        {
            if (Settings.Default.PromptOutboxOnConnect == true)
            {
                _promptRadioBT.Checked = true;
            }
            else
            {
                _promptNotRadioBT.Checked = true;
            }
        }

        private void SetupDeleteMessageActions()
        {
            // Any stored value outside the three known actions shows as Percentage.
            var deletingMessages = (DeletingMessages)Settings.Default.DeletingMessagesAction;
            switch (deletingMessages)
            {
                case DeletingMessages.Manually:
                    _deletingUserRadio.Checked = true;
                    break;
                case DeletingMessages.Percentage:
                    _deletingPercentRadio.Checked = true;
                    break;
                // Automaticaly is shown by the radio named _deletingKeepRadio.
                case DeletingMessages.Automaticaly:
                    _deletingKeepRadio.Checked = true;
                    break;
                default:
                    _deletingPercentRadio.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Index 0 is always the "none" entry, inserted after the ports are listed. SelectedComPort
        /// depends on that to map index 0 to port 0.
        /// </summary>
        private void SetupComPort()
        {
            // Each name passes through ExtractPortNumber before display. Its text must equal
            // Settings.Default.ComPort.ToString() for the lookup below to find it.
            string[] comPorts = CommPortEnumerator.Instance.GetPortNames();
            foreach (string comPort in comPorts)
            {
                _comPortCombo.Items.Add(CommPortEnumerator.Instance.ExtractPortNumber(comPort));
            }

            // The entry is inserted after the loop, so the enumerator's order is kept and every
            // port shifts up by one index.
            _comPortCombo.Items.Insert(0, Resources.noneComPort);
            
            // A stored ComPort of 0 means no port.
            if (Settings.Default.ComPort != 0)
            {
                // FindStringExact returns -1 when no item matches. For example, with ComPort 5 and
                // items {none, "3", "5"}, it returns index 2.
                int id = _comPortCombo.FindStringExact(Settings.Default.ComPort.ToString());
                if (id != -1)
                {
                    _comPortCombo.SelectedIndex = id;
                }
                else
                {
                    // A saved port that is not currently present is appended, so the stored choice
                    // stays selected instead of silently becoming "none".
                    _comPortCombo.Items.Add(Settings.Default.ComPort.ToString());
                    // For example, with ComPort 7 and items {none, "3"}, "7" is added at index 2
                    // and selected.
                    _comPortCombo.SelectedIndex = _comPortCombo.Items.Count - 1;
                }
            }
            else
            {
                _comPortCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// This returns Always whatever the controls show.
        /// </summary>
        public int SelectedWelcomeMessageAction
        {
            get
            {
                return (int) WelcomeMessageAction.Always;
            }
        }

        /// <summary>
        /// The message-signal control is on the shared Messages tab, so this reads the same control
        /// in both layouts.
        /// </summary>
        public bool SoundOnNewMessage
        {
            get
            {
                return _messageSignalUserControlBT.GetIsChecked();
            }
        }

        public string SoundOnNewMessageFileName
        {
            get
            {
                return _messageSignalUserControlBT.GetSelectedFileName();
            }
        }

        /// <summary>
        /// Both prompt radios share panel5, and the designer checks _promptNotRadioBT, so false
        /// means the "do not prompt" option.
        /// </summary>
        public bool SelectedPromptOnConnect
        {
            get
            {
                return _promptRadioBT.Checked;
            }
        }

        /// <summary>
        /// With none of the three radios checked, Automaticaly is returned.
        /// </summary>
        public int SelectedDeletingSMSAction
        {
            get
            {
                // The radios are tested in order. In the Bluetooth layout
                // SetupDeleteMessageActions never runs and the designer checks none of the three,
                // so the property yields Automaticaly there.
                if (_deletingUserRadio.Checked)
                {
                    return (int) DeletingMessages.Manually;
                }
                if (_deletingPercentRadio.Checked)
                {
                    return (int) DeletingMessages.Percentage;
                }
                return (int) DeletingMessages.Automaticaly;
            }
        }

        public int SelectedComPort
        {
            get
            {
                // Every entry past index 0 is a port number as text, so int.Parse reads it back.
                // For example, "3" gives 3, and "none" at index 0 gives 0.
                if (_comPortCombo.SelectedIndex > 0)
                {
                    // Text is the selected item, for example "7" for a port added by SetupComPort
                    // or SelectAutomaticallyButtonClick.
                    return int.Parse(_comPortCombo.Text);
                }
                return 0;
            }
        }

        private void EnableAndDisable()
        {
            // The percentage box only applies when the percentage action is chosen. It is bound to
            // DeletingMessagesPercentage with a range of 10 to 90 in steps of 10.
            _deletePercentUpDown.Enabled = (_deletingPercentRadio.Checked);
            _callWaitingDeactivatedLabel.Enabled = _enableTelephonyFunctionality.Checked;
            _automaticGreetingLabel.Enabled = _enableTelephonyFunctionality.Checked;
            _noGreeting.Enabled = _enableTelephonyFunctionality.Checked;
            _readGreeting.Enabled = _enableTelephonyFunctionality.Checked;
            // Greeting text needs both telephony enabled and the read-greeting option.
            _greetingText.Enabled = _enableTelephonyFunctionality.Checked && _readGreeting.Checked;
            _ringSignalsLabel.Enabled = _enableTelephonyFunctionality.Checked;
            _callSignalsUserControl.Enabled = _enableTelephonyFunctionality.Checked;
        }

        private void SelectAutomaticallyButtonClick(object sender, EventArgs e)
        {
            // The index is saved first so it can be restored when the search returns -1.
            int startupIndex = _comPortCombo.SelectedIndex;

            // The dialog is passed as the owner for the search. A result of -1 is treated as no
            // device found.
            int port = _document.ConnectionHandler.SearchForDevices(this);

            if (port == -1)
            {
                _comPortCombo.SelectedIndex = startupIndex;
                return;
            }

            // A found port that the enumerator did not list is appended the same way as a saved
            // port.
            int id = _comPortCombo.FindStringExact(port.ToString());
            if (id != -1)
            {
                _comPortCombo.SelectedIndex = id;
            }
            else
            {
                _comPortCombo.Items.Add(port.ToString());
                _comPortCombo.SelectedIndex = _comPortCombo.Items.Count - 1;
            }
        }

        /// <summary>
        /// CheckedChanged fires for the radio being unchecked as well as the one being checked, so
        /// one switch runs EnableAndDisable twice.
        /// </summary>
        private void DeletingUserRadioCheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void DeletingPercentRadioCheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void DeletingKeepRadioCheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        /// <summary>
        /// The greeting mode is written to Settings.Default at once, not on OK.
        /// </summary>
        private void NoGreetingCheckedChanged(object sender, EventArgs e)
        {
            // Checked is not tested, so None is written both when this radio is checked and when
            // it is unchecked.
            Settings.Default.IncommingCallGreetingMode = GreetingMode.None;
            EnableAndDisable();
        }

        private void EnableTelephonyFunctionalityCheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void ReadGreetingCheckedChanged(object sender, EventArgs e)
        {
            // Checked is not tested here either, so ReadMessage is also written when this radio is
            // unchecked.
            Settings.Default.IncommingCallGreetingMode = GreetingMode.ReadMessage;
            EnableAndDisable();
        }

        /// <summary>
        /// There are four items, so the constructor needs LogLevel from 0 to 4. A value of 0 maps
        /// to index -1 and selects nothing, and 1 to 4 select a row.
        /// </summary>
        private void PopulateLogLevelList()
        {
            _logLevelList.Items.Add(Resources.LogLevelErrorWarningMajorMinor);
            _logLevelList.Items.Add(Resources.LogLevelErrorWarningMajor);
            _logLevelList.Items.Add(Resources.LogLevelErrorWarning);
            _logLevelList.Items.Add(Resources.LogLevelError);
        }

        /// <summary>
        /// SelectedIndex becomes -1 when the selection is cleared. The stored level is then
        /// reselected, so the setting never receives 0.
        /// </summary>
        private void LogLevelListSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_logLevelList.SelectedIndex >= 0)
            {
                // For example, index 2, the LogLevelErrorWarning entry, stores LogLevel 3.
                Settings.Default.LogLevel = _logLevelList.SelectedIndex + 1;
            }
            else
            {
                _logLevelList.SelectedIndex = Settings.Default.LogLevel - 1;
            }
        }

        private void BtnOpenLogFileClick(object sender, EventArgs e)
        {
            // The GSM and Bluetooth support tabs each have their own buttons. Both open the same
            // Logger.FileName, and only one tab is present at a time.
            OpenFileInRegisteredApp(Logger.FileName);
        }

        private void OpenLogFileBtClick(object sender, EventArgs e)
        {
            OpenFileInRegisteredApp(Logger.FileName);
        }

        /// <summary>
        /// The file is opened through the shell, so it opens in whatever application is registered
        /// for its type. ClearLogFile is called first when the file does not exist.
        /// </summary>
        private static void OpenFileInRegisteredApp(string strFullFilePath)
        {
            if (!File.Exists(strFullFilePath))
            {
                Logger.ClearLogFile();
            }
            try
            {
                var proc = new Process
                               {
                                   StartInfo =
                                       {
                                           FileName = strFullFilePath,
                                           UseShellExecute = true,
                                           WindowStyle = ProcessWindowStyle.Normal
                                       }
                               };
                // A failure to start, such as no program registered for the file type, is caught
                // below and ignored. The process is not waited on.
                proc.Start();
            }
            catch (Exception)
            {
            }
        }

        private void BtnClearLogFileClick(object sender, EventArgs e)
        {
            Logger.ClearLogFile();
        }

        private void ClearLogFileBtClick(object sender, EventArgs e)
        {
            Logger.ClearLogFile();
        }

        private void ConnectToPhoneBtClick(object sender, EventArgs e)
        {
            // The port result is discarded here because the Bluetooth layout has no port list to
            // update.
            _document.ConnectionHandler.SearchForDevices(this);
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Bound controls and the greeting and log-level handlers have already written to
            // Settings.Default by now. Nothing in this class reverts them on Cancel.
            CloseDialog();
        }

        private void CancelButtonClick(object sender, EventArgs e)
        {
            CloseDialog();
        }

        /// <summary>
        /// OK and Cancel both end here.
        /// </summary>
        private void CloseDialog()
        {
            Close();
        }

        /// <summary>
        /// Every way of closing the dialog (OK, Cancel, the window's close box) runs the same
        /// cleanup.
        /// </summary>
        private void ConfigureDialogFormClosed(object sender, FormClosedEventArgs e)
        {
            if (_isTamarin)
            {
                // This mirrors the subscription in SetUpTamarin. It is only needed in the
                // Bluetooth layout, where the hook and Initialize happened.
                if (Device.Instance.BlueTooth != null)
                {
                    Device.Instance.BlueTooth.IsAvailableChanged -= OnBluetoothAvailabilityChanged;
                }
                // This pairs with Initialize in SetUpTamarin.
                _betulaConnectionStatusUserControl.Uninitialize();
            }
        }

        private void HwOptionsBtnClick(object sender, EventArgs e)
        {
            // SettingsDialog may be null. The click then does nothing.
            if (Device.Instance.SettingsDialog != null)
                Device.Instance.SettingsDialog.ShowDialogForFeature(Feature.Bluetooth, Handle);
        }

        private void TcSoundSettingsButtonClick(object sender, EventArgs e)
        {
            // The host's playback-device dialog is reached through the document. The button is
            // visible only in the Bluetooth layout.
            _document.DisplayDocument.Application.Dialogs.ConfigurePlaybackDevices();
       }

        /// <summary>
        /// This disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region
#pragma warning disable 1591
        

        /// <summary>
        /// Creates all seven tab pages, and the constructor then removes three of them. It applies
        /// the localized resources, wires the click, CheckedChanged, SelectedIndexChanged and
        /// FormClosed handlers, and binds several controls to Settings.Default with
        /// OnPropertyChanged. _deletePercentUpDown is ReadOnly, so its value changes only through
        /// the arrows, within 10 to 90. The Enabled state of both pairs of log buttons follows
        /// LogCommunication directly.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ConfigureDialog));
            this._storageTabPage = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this._deletingUserRadio = new System.Windows.Forms.RadioButton();
            this._deletingPercentRadio = new System.Windows.Forms.RadioButton();
            this._deletingKeepRadio = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.labelWithDivider4 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._deletePercentUpDown = new System.Windows.Forms.NumericUpDown();
            this._generalTabPageGSM = new System.Windows.Forms.TabPage();
            this._selectAutomaticallyButton = new System.Windows.Forms.Button();
            this._comPortCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._settingsTabs = new System.Windows.Forms.TabControl();
            this._generalTabPageBT = new System.Windows.Forms.TabPage();
            this._betulaConnectionStatusUserControl = new LanriNia.Communicator.GSMPlugin.UserControls.BetulaConnectionStatusUserControl();
            this._btenableddisabledLable = new System.Windows.Forms.Label();
            this._hwOptionsBtn = new System.Windows.Forms.Button();
            this.labelWithDivider7 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._connectToPhoneBT = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._tabCalls = new System.Windows.Forms.TabPage();
            this._tcSoundSettingsButton = new System.Windows.Forms.Button();
            this._callSignalsUserControl = new LanriNia.Communicator.GSMPlugin.UserControls.CallSignalsUserControl();
            this._ringSignalsLabel = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._readGreeting = new System.Windows.Forms.RadioButton();
            this._noGreeting = new System.Windows.Forms.RadioButton();
            this._automaticGreetingLabel = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._greetingText = new System.Windows.Forms.TextBox();
            this._callWaitingDeactivatedLabel = new System.Windows.Forms.Label();
            this._enableTelephonyFunctionality = new System.Windows.Forms.CheckBox();
            this._tabMessagesBT = new System.Windows.Forms.TabPage();
            this._previewCheckBoxBT = new System.Windows.Forms.CheckBox();
            this.labelWithDivider14 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider13 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._informAboutSendingCheckBt = new System.Windows.Forms.CheckBox();
            this.labelWithDivider12 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.panel5 = new System.Windows.Forms.Panel();
            this._promptRadioBT = new System.Windows.Forms.RadioButton();
            this._promptNotRadioBT = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.labelWithDivider11 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._messageSignalUserControlBT = new LanriNia.Communicator.GSMPlugin.UserControls.MessageSignalUserControl();
            this._supportTabGsm = new System.Windows.Forms.TabPage();
            this._btnClearLogFile = new System.Windows.Forms.Button();
            this._btnOpenLogFile = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this._logLevelList = new System.Windows.Forms.ListBox();
            this.labelWithDivider6 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._supportTabBT = new System.Windows.Forms.TabPage();
            this._clearLogFileBt = new System.Windows.Forms.Button();
            this._openLogFileBt = new System.Windows.Forms.Button();
            this._loggBTCheckBox = new System.Windows.Forms.CheckBox();
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._storageTabPage.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._deletePercentUpDown)).BeginInit();
            this._generalTabPageGSM.SuspendLayout();
            this._settingsTabs.SuspendLayout();
            this._generalTabPageBT.SuspendLayout();
            this._tabCalls.SuspendLayout();
            this._tabMessagesBT.SuspendLayout();
            this.panel5.SuspendLayout();
            this._supportTabGsm.SuspendLayout();
            this._supportTabBT.SuspendLayout();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // _storageTabPage
            // 
            this._storageTabPage.Controls.Add(this.label8);
            this._storageTabPage.Controls.Add(this.panel1);
            this._storageTabPage.Controls.Add(this.label4);
            this._storageTabPage.Controls.Add(this.labelWithDivider4);
            this._storageTabPage.Controls.Add(this._deletePercentUpDown);
            resources.ApplyResources(this._storageTabPage, "_storageTabPage");
            this._storageTabPage.Name = "_storageTabPage";
            this._storageTabPage.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._deletingUserRadio);
            this.panel1.Controls.Add(this._deletingPercentRadio);
            this.panel1.Controls.Add(this._deletingKeepRadio);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // _deletingUserRadio
            // 
            resources.ApplyResources(this._deletingUserRadio, "_deletingUserRadio");
            this._deletingUserRadio.Name = "_deletingUserRadio";
            this._deletingUserRadio.TabStop = true;
            this._deletingUserRadio.UseVisualStyleBackColor = true;
            this._deletingUserRadio.CheckedChanged += new System.EventHandler(this.DeletingUserRadioCheckedChanged);
            // 
            // _deletingPercentRadio
            // 
            resources.ApplyResources(this._deletingPercentRadio, "_deletingPercentRadio");
            this._deletingPercentRadio.Name = "_deletingPercentRadio";
            this._deletingPercentRadio.TabStop = true;
            this._deletingPercentRadio.UseVisualStyleBackColor = true;
            this._deletingPercentRadio.CheckedChanged += new System.EventHandler(this.DeletingPercentRadioCheckedChanged);
            // 
            // _deletingKeepRadio
            // 
            resources.ApplyResources(this._deletingKeepRadio, "_deletingKeepRadio");
            this._deletingKeepRadio.Name = "_deletingKeepRadio";
            this._deletingKeepRadio.TabStop = true;
            this._deletingKeepRadio.UseVisualStyleBackColor = true;
            this._deletingKeepRadio.CheckedChanged += new System.EventHandler(this.DeletingKeepRadioCheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // labelWithDivider4
            // 
            this.labelWithDivider4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider4.Gap = 10;
            resources.ApplyResources(this.labelWithDivider4, "labelWithDivider4");
            this.labelWithDivider4.Name = "labelWithDivider4";
            // 
            // _deletePercentUpDown
            // 
            this._deletePercentUpDown.BackColor = System.Drawing.SystemColors.Window;
            this._deletePercentUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "DeletingMessagesPercentage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._deletePercentUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this._deletePercentUpDown, "_deletePercentUpDown");
            this._deletePercentUpDown.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this._deletePercentUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._deletePercentUpDown.Name = "_deletePercentUpDown";
            this._deletePercentUpDown.ReadOnly = true;
            this._deletePercentUpDown.Tag = "%";
            this._deletePercentUpDown.Value = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.DeletingMessagesPercentage;
            // 
            // _generalTabPageGSM
            // 
            this._generalTabPageGSM.Controls.Add(this._selectAutomaticallyButton);
            this._generalTabPageGSM.Controls.Add(this._comPortCombo);
            this._generalTabPageGSM.Controls.Add(this.label1);
            this._generalTabPageGSM.Controls.Add(this.labelWithDivider1);
            resources.ApplyResources(this._generalTabPageGSM, "_generalTabPageGSM");
            this._generalTabPageGSM.Name = "_generalTabPageGSM";
            this._generalTabPageGSM.UseVisualStyleBackColor = true;
            // 
            // _selectAutomaticallyButton
            // 
            this._selectAutomaticallyButton.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this._selectAutomaticallyButton, "_selectAutomaticallyButton");
            this._selectAutomaticallyButton.Name = "_selectAutomaticallyButton";
            this._selectAutomaticallyButton.UseVisualStyleBackColor = false;
            this._selectAutomaticallyButton.Click += new System.EventHandler(this.SelectAutomaticallyButtonClick);
            // 
            // _comPortCombo
            // 
            this._comPortCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comPortCombo.FormattingEnabled = true;
            resources.ApplyResources(this._comPortCombo, "_comPortCombo");
            this._comPortCombo.Name = "_comPortCombo";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider1.Gap = 10;
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // _settingsTabs
            // 
            this._settingsTabs.Controls.Add(this._generalTabPageGSM);
            this._settingsTabs.Controls.Add(this._generalTabPageBT);
            this._settingsTabs.Controls.Add(this._tabCalls);
            this._settingsTabs.Controls.Add(this._tabMessagesBT);
            this._settingsTabs.Controls.Add(this._storageTabPage);
            this._settingsTabs.Controls.Add(this._supportTabGsm);
            this._settingsTabs.Controls.Add(this._supportTabBT);
            resources.ApplyResources(this._settingsTabs, "_settingsTabs");
            this._settingsTabs.Name = "_settingsTabs";
            this._settingsTabs.SelectedIndex = 0;
            // 
            // _generalTabPageBT
            // 
            this._generalTabPageBT.Controls.Add(this._betulaConnectionStatusUserControl);
            this._generalTabPageBT.Controls.Add(this._btenableddisabledLable);
            this._generalTabPageBT.Controls.Add(this._hwOptionsBtn);
            this._generalTabPageBT.Controls.Add(this.labelWithDivider7);
            this._generalTabPageBT.Controls.Add(this._connectToPhoneBT);
            this._generalTabPageBT.Controls.Add(this.label3);
            this._generalTabPageBT.Controls.Add(this.labelWithDivider3);
            resources.ApplyResources(this._generalTabPageBT, "_generalTabPageBT");
            this._generalTabPageBT.Name = "_generalTabPageBT";
            this._generalTabPageBT.UseVisualStyleBackColor = true;
            // 
            // _betulaConnectionStatusUserControl
            // 
            resources.ApplyResources(this._betulaConnectionStatusUserControl, "_betulaConnectionStatusUserControl");
            this._betulaConnectionStatusUserControl.Name = "_betulaConnectionStatusUserControl";
            // 
            // _btenableddisabledLable
            // 
            resources.ApplyResources(this._btenableddisabledLable, "_btenableddisabledLable");
            this._btenableddisabledLable.Name = "_btenableddisabledLable";
            // 
            // _hwOptionsBtn
            // 
            resources.ApplyResources(this._hwOptionsBtn, "_hwOptionsBtn");
            this._hwOptionsBtn.Name = "_hwOptionsBtn";
            this._hwOptionsBtn.UseVisualStyleBackColor = true;
            this._hwOptionsBtn.Click += new System.EventHandler(this.HwOptionsBtnClick);
            // 
            // labelWithDivider7
            // 
            this.labelWithDivider7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider7.Gap = 10;
            resources.ApplyResources(this.labelWithDivider7, "labelWithDivider7");
            this.labelWithDivider7.Name = "labelWithDivider7";
            // 
            // _connectToPhoneBT
            // 
            resources.ApplyResources(this._connectToPhoneBT, "_connectToPhoneBT");
            this._connectToPhoneBT.Name = "_connectToPhoneBT";
            this._connectToPhoneBT.UseVisualStyleBackColor = true;
            this._connectToPhoneBT.Click += new System.EventHandler(this.ConnectToPhoneBtClick);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // _tabCalls
            // 
            this._tabCalls.Controls.Add(this._tcSoundSettingsButton);
            this._tabCalls.Controls.Add(this._callSignalsUserControl);
            this._tabCalls.Controls.Add(this._ringSignalsLabel);
            this._tabCalls.Controls.Add(this._readGreeting);
            this._tabCalls.Controls.Add(this._noGreeting);
            this._tabCalls.Controls.Add(this._automaticGreetingLabel);
            this._tabCalls.Controls.Add(this._greetingText);
            this._tabCalls.Controls.Add(this._callWaitingDeactivatedLabel);
            this._tabCalls.Controls.Add(this._enableTelephonyFunctionality);
            resources.ApplyResources(this._tabCalls, "_tabCalls");
            this._tabCalls.Name = "_tabCalls";
            this._tabCalls.UseVisualStyleBackColor = true;
            // 
            // _tcSoundSettingsButton
            // 
            resources.ApplyResources(this._tcSoundSettingsButton, "_tcSoundSettingsButton");
            this._tcSoundSettingsButton.Name = "_tcSoundSettingsButton";
            this._tcSoundSettingsButton.UseVisualStyleBackColor = true;
            this._tcSoundSettingsButton.Click += new System.EventHandler(this.TcSoundSettingsButtonClick);
            // 
            // _callSignalsUserControl
            // 
            resources.ApplyResources(this._callSignalsUserControl, "_callSignalsUserControl");
            this._callSignalsUserControl.Name = "_callSignalsUserControl";
            // 
            // _ringSignalsLabel
            // 
            this._ringSignalsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._ringSignalsLabel.Gap = 10;
            resources.ApplyResources(this._ringSignalsLabel, "_ringSignalsLabel");
            this._ringSignalsLabel.Name = "_ringSignalsLabel";
            // 
            // _readGreeting
            // 
            resources.ApplyResources(this._readGreeting, "_readGreeting");
            this._readGreeting.Name = "_readGreeting";
            this._readGreeting.UseVisualStyleBackColor = true;
            this._readGreeting.CheckedChanged += new System.EventHandler(this.ReadGreetingCheckedChanged);
            // 
            // _noGreeting
            // 
            this._noGreeting.Checked = true;
            resources.ApplyResources(this._noGreeting, "_noGreeting");
            this._noGreeting.Name = "_noGreeting";
            this._noGreeting.TabStop = true;
            this._noGreeting.UseVisualStyleBackColor = true;
            this._noGreeting.CheckedChanged += new System.EventHandler(this.NoGreetingCheckedChanged);
            // 
            // _automaticGreetingLabel
            // 
            this._automaticGreetingLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._automaticGreetingLabel.Gap = 10;
            resources.ApplyResources(this._automaticGreetingLabel, "_automaticGreetingLabel");
            this._automaticGreetingLabel.Name = "_automaticGreetingLabel";
            // 
            // _greetingText
            // 
            this._greetingText.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "WelcomeMessageText", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._greetingText, "_greetingText");
            this._greetingText.Name = "_greetingText";
            this._greetingText.Text = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.WelcomeMessageText;
            // 
            // _callWaitingDeactivatedLabel
            // 
            this._callWaitingDeactivatedLabel.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "TelephonyEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._callWaitingDeactivatedLabel.Enabled = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.TelephonyEnabled;
            this._callWaitingDeactivatedLabel.ForeColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this._callWaitingDeactivatedLabel, "_callWaitingDeactivatedLabel");
            this._callWaitingDeactivatedLabel.Name = "_callWaitingDeactivatedLabel";
            // 
            // _enableTelephonyFunctionality
            // 
            this._enableTelephonyFunctionality.Checked = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.TelephonyEnabled;
            this._enableTelephonyFunctionality.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "TelephonyEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._enableTelephonyFunctionality, "_enableTelephonyFunctionality");
            this._enableTelephonyFunctionality.Name = "_enableTelephonyFunctionality";
            this._enableTelephonyFunctionality.UseVisualStyleBackColor = true;
            this._enableTelephonyFunctionality.CheckedChanged += new System.EventHandler(this.EnableTelephonyFunctionalityCheckedChanged);
            // 
            // _tabMessagesBT
            // 
            this._tabMessagesBT.Controls.Add(this._previewCheckBoxBT);
            this._tabMessagesBT.Controls.Add(this.labelWithDivider14);
            this._tabMessagesBT.Controls.Add(this.labelWithDivider13);
            this._tabMessagesBT.Controls.Add(this._informAboutSendingCheckBt);
            this._tabMessagesBT.Controls.Add(this.labelWithDivider12);
            this._tabMessagesBT.Controls.Add(this.panel5);
            this._tabMessagesBT.Controls.Add(this.label6);
            this._tabMessagesBT.Controls.Add(this.labelWithDivider11);
            this._tabMessagesBT.Controls.Add(this._messageSignalUserControlBT);
            resources.ApplyResources(this._tabMessagesBT, "_tabMessagesBT");
            this._tabMessagesBT.Name = "_tabMessagesBT";
            this._tabMessagesBT.UseVisualStyleBackColor = true;
            // 
            // _previewCheckBoxBT
            // 
            this._previewCheckBoxBT.Checked = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.MessagePreview;
            this._previewCheckBoxBT.CheckState = System.Windows.Forms.CheckState.Checked;
            this._previewCheckBoxBT.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "MessagePreview", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._previewCheckBoxBT, "_previewCheckBoxBT");
            this._previewCheckBoxBT.Name = "_previewCheckBoxBT";
            this._previewCheckBoxBT.UseVisualStyleBackColor = true;
            // 
            // labelWithDivider14
            // 
            this.labelWithDivider14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider14.Gap = 10;
            resources.ApplyResources(this.labelWithDivider14, "labelWithDivider14");
            this.labelWithDivider14.Name = "labelWithDivider14";
            // 
            // labelWithDivider13
            // 
            this.labelWithDivider13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider13.Gap = 10;
            resources.ApplyResources(this.labelWithDivider13, "labelWithDivider13");
            this.labelWithDivider13.Name = "labelWithDivider13";
            // 
            // _informAboutSendingCheckBt
            // 
            this._informAboutSendingCheckBt.Checked = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.InformOnSuccesSMSSend;
            this._informAboutSendingCheckBt.CheckState = System.Windows.Forms.CheckState.Checked;
            this._informAboutSendingCheckBt.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "InformOnSuccesSMSSend", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._informAboutSendingCheckBt, "_informAboutSendingCheckBt");
            this._informAboutSendingCheckBt.Name = "_informAboutSendingCheckBt";
            this._informAboutSendingCheckBt.UseVisualStyleBackColor = true;
            // 
            // labelWithDivider12
            // 
            this.labelWithDivider12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider12.Gap = 10;
            resources.ApplyResources(this.labelWithDivider12, "labelWithDivider12");
            this.labelWithDivider12.Name = "labelWithDivider12";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this._promptRadioBT);
            this.panel5.Controls.Add(this._promptNotRadioBT);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // _promptRadioBT
            // 
            resources.ApplyResources(this._promptRadioBT, "_promptRadioBT");
            this._promptRadioBT.Name = "_promptRadioBT";
            this._promptRadioBT.UseVisualStyleBackColor = true;
            // 
            // _promptNotRadioBT
            // 
            this._promptNotRadioBT.Checked = true;
            resources.ApplyResources(this._promptNotRadioBT, "_promptNotRadioBT");
            this._promptNotRadioBT.Name = "_promptNotRadioBT";
            this._promptNotRadioBT.TabStop = true;
            this._promptNotRadioBT.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // labelWithDivider11
            // 
            this.labelWithDivider11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider11.Gap = 10;
            resources.ApplyResources(this.labelWithDivider11, "labelWithDivider11");
            this.labelWithDivider11.Name = "labelWithDivider11";
            // 
            // _messageSignalUserControlBT
            // 
            resources.ApplyResources(this._messageSignalUserControlBT, "_messageSignalUserControlBT");
            this._messageSignalUserControlBT.Name = "_messageSignalUserControlBT";
            // 
            // _supportTabGsm
            // 
            this._supportTabGsm.Controls.Add(this._btnClearLogFile);
            this._supportTabGsm.Controls.Add(this._btnOpenLogFile);
            this._supportTabGsm.Controls.Add(this.checkBox1);
            this._supportTabGsm.Controls.Add(this._logLevelList);
            this._supportTabGsm.Controls.Add(this.labelWithDivider6);
            resources.ApplyResources(this._supportTabGsm, "_supportTabGsm");
            this._supportTabGsm.Name = "_supportTabGsm";
            this._supportTabGsm.UseVisualStyleBackColor = true;
            // 
            // _btnClearLogFile
            // 
            this._btnClearLogFile.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "LogCommunication", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._btnClearLogFile.Enabled = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.LogCommunication;
            resources.ApplyResources(this._btnClearLogFile, "_btnClearLogFile");
            this._btnClearLogFile.Name = "_btnClearLogFile";
            this._btnClearLogFile.UseVisualStyleBackColor = true;
            this._btnClearLogFile.Click += new System.EventHandler(this.BtnClearLogFileClick);
            // 
            // _btnOpenLogFile
            // 
            this._btnOpenLogFile.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "LogCommunication", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._btnOpenLogFile.Enabled = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.LogCommunication;
            resources.ApplyResources(this._btnOpenLogFile, "_btnOpenLogFile");
            this._btnOpenLogFile.Name = "_btnOpenLogFile";
            this._btnOpenLogFile.UseVisualStyleBackColor = true;
            this._btnOpenLogFile.Click += new System.EventHandler(this.BtnOpenLogFileClick);
            // 
            // checkBox1
            // 
            this.checkBox1.Checked = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.LogCommunication;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "LogCommunication", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // _logLevelList
            // 
            this._logLevelList.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "LogCommunication", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._logLevelList.Enabled = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.LogCommunication;
            this._logLevelList.FormattingEnabled = true;
            resources.ApplyResources(this._logLevelList, "_logLevelList");
            this._logLevelList.Name = "_logLevelList";
            this._logLevelList.SelectedIndexChanged += new System.EventHandler(this.LogLevelListSelectedIndexChanged);
            // 
            // labelWithDivider6
            // 
            resources.ApplyResources(this.labelWithDivider6, "labelWithDivider6");
            this.labelWithDivider6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider6.Gap = 10;
            this.labelWithDivider6.Name = "labelWithDivider6";
            // 
            // _supportTabBT
            // 
            this._supportTabBT.Controls.Add(this._clearLogFileBt);
            this._supportTabBT.Controls.Add(this._openLogFileBt);
            this._supportTabBT.Controls.Add(this._loggBTCheckBox);
            this._supportTabBT.Controls.Add(this.labelWithDivider2);
            resources.ApplyResources(this._supportTabBT, "_supportTabBT");
            this._supportTabBT.Name = "_supportTabBT";
            this._supportTabBT.UseVisualStyleBackColor = true;
            // 
            // _clearLogFileBt
            // 
            this._clearLogFileBt.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "LogCommunication", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._clearLogFileBt.Enabled = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.LogCommunication;
            resources.ApplyResources(this._clearLogFileBt, "_clearLogFileBt");
            this._clearLogFileBt.Name = "_clearLogFileBt";
            this._clearLogFileBt.UseVisualStyleBackColor = true;
            this._clearLogFileBt.Click += new System.EventHandler(this.ClearLogFileBtClick);
            // 
            // _openLogFileBt
            // 
            this._openLogFileBt.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "LogCommunication", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._openLogFileBt.Enabled = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.LogCommunication;
            resources.ApplyResources(this._openLogFileBt, "_openLogFileBt");
            this._openLogFileBt.Name = "_openLogFileBt";
            this._openLogFileBt.UseVisualStyleBackColor = true;
            this._openLogFileBt.Click += new System.EventHandler(this.OpenLogFileBtClick);
            // 
            // _loggBTCheckBox
            // 
            this._loggBTCheckBox.Checked = global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default.LogCommunication;
            this._loggBTCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this._loggBTCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.GSMPlugin.Properties.Settings.Default, "LogCommunication", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._loggBTCheckBox, "_loggBTCheckBox");
            this._loggBTCheckBox.Name = "_loggBTCheckBox";
            this._loggBTCheckBox.UseVisualStyleBackColor = true;
            // 
            // labelWithDivider2
            // 
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider2.Gap = 10;
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._settingsTabs);
            this.Name = "ConfigureDialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfigureDialogFormClosed);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._settingsTabs, 0);
            this._storageTabPage.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._deletePercentUpDown)).EndInit();
            this._generalTabPageGSM.ResumeLayout(false);
            this._settingsTabs.ResumeLayout(false);
            this._generalTabPageBT.ResumeLayout(false);
            this._tabCalls.ResumeLayout(false);
            this._tabCalls.PerformLayout();
            this._tabMessagesBT.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this._supportTabGsm.ResumeLayout(false);
            this._supportTabBT.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
#pragma warning restore 1591
#endregion
}
