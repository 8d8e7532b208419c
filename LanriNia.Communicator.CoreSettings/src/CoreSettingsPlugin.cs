/*
 * Registers the core settings commands and button types with the host and keeps them in step with
 * eye-tracker and user events. The constructor builds one CoreSettingsDocument and hands it to
 * every command and button type, so they all read and update the same shared state. The host
 * attaches or detaches the display through SetDisplayDocument and reports changes through Notify,
 * which turns them into targeted button updates plus at most one window refresh. UserLoggedIn lets
 * the document react to a login, ConvertCommand translates old script lines into current command
 * IDs and parameters, and UserSettings offers the settings folder as per-user data.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    public class CoreSettingsPlugin : PluginClass
    {
        /// <summary>
        /// Shared state for every command and button type. It is created once in the constructor
        /// and never replaced, so all of them see the same display document and profile handler.
        /// </summary>
        private readonly CoreSettingsDocument _document;

        public CoreSettingsPlugin()
        {
            ID = "{082A8B08-80E5-4242-BC25-76B8EE842F6D}";
            Name = Properties.Resources.PluginName;
            Description = Properties.Resources.PluginDescription;

            _document = new CoreSettingsDocument();

            // Registration order sets the order of Commands. Each entry must derive from
            // PluginCommandClass<CoreSettingsDocument>, because the loop below casts every item to
            // that type and any other command would throw InvalidCastException.
            Commands.Add(new OpenImportExportDialogCommand());
            Commands.Add(new KeyboardLayoutCommand());
            Commands.Add(new ContactsCommand());
            Commands.Add(new InputMethodCommand());
            Commands.Add(new SetDwellTimeCommand());
            Commands.Add(new SetInputMethodCommand());
            Commands.Add(new SetScanIntervalCommand());
            Commands.Add(new OpenSoundSettingsDialogCommand());
            Commands.Add(new HighlightingSettingsCommand());
            Commands.Add(new RecordNewSoundCommand());
            Commands.Add(new PictureLibrarySettingsCommand());
            Commands.Add(new PictureViewerSettingsCommand());
            Commands.Add(new OpenMyRecordedSoundsCommand());
            Commands.Add(new OpenSoundLibrariesCommand());
            Commands.Add(new OpenAlternativePronounciationsCommand());
            Commands.Add(new OpenDataFoldersSettingsCommand());
            Commands.Add(new OpenWordPredictionCommand());
            Commands.Add(new OpenLinkVisualizationCommand());
            Commands.Add(new OpenMouseEmulationCommand());
            Commands.Add(new OpenScanSettingsCommand());
            Commands.Add(new OpenDictionarySettingsCommand());
            Commands.Add(new ManageUsersCommand());
            Commands.Add(new OpenStartupUserCommand());
            Commands.Add(new ConfigureOrganizeMyPageSetsCommand());
            Commands.Add(new OpenLicenseManagerCommand());
            Commands.Add(new OnlineSupportAndDownloadsCommand());
            Commands.Add(new OnlineTrainingMaterialCommand());
            Commands.Add(new GazeOnlineSupportAndDownloadCommand());
            Commands.Add(new OpenDownloadFirefoxPageCommand());
            Commands.Add(new OpenGrammarDialogCommand());
            Commands.Add(new ToggleGeneralOptionsCommand());
            Commands.Add(new ToggleEditButtonToolbarCommand());
            Commands.Add(new EyeTracking.DoCalibrationCommand());
            Commands.Add(new EyeTracking.ToggleTrackStatusCommand());
            Commands.Add(new EyeTracking.Activation.ActivationTypeCommand());
            Commands.Add(new EyeTracking.Activation.CopyActivationTypeToVariableCommand());
            Commands.Add(new EyeTracking.Activation.DwellTimeCommand());
            Commands.Add(new EyeTracking.Activation.SwitchActivationTimeCommnad());
            Commands.Add(new EyeTracking.Activation.SwitchActivationIntervalTimeCommand());
            Commands.Add(new EyeTracking.Activation.BlinkMinTimeCommand());
            Commands.Add(new EyeTracking.Activation.BlinkMaxTimeCommand());
            Commands.Add(new EyeTracking.Feedback.DwellFeedbackTypeCommand());
            Commands.Add(new EyeTracking.Feedback.StaticFeedbackTypeCommand());
            Commands.Add(new EyeTracking.Feedback.FeedbackColorCommand());
            Commands.Add(new EyeTracking.Feedback.FeedbackSizeCommand());
            Commands.Add(new EyeTracking.PauseAction());
            Commands.Add(new EyeTracking.OpenSettingsPageCommand());
            Commands.Add(new EyeTracking.WindowsControl.EnableWindowsControlAction());
            Commands.Add(new EyeTracking.WindowsControl.SetWindowsControlTypeCommand());
            Commands.Add(new EyeTracking.WindowsControl.CopyWindowsControlTypeToVariableCommand());
            Commands.Add(new EyeTracking.WindowsControl.CopyGazeInteractionSupportedToVariableCommand());
            Commands.Add(new EyeTracking.Profiles.ProfileListSelectCommand());
            Commands.Add(new EyeTracking.Profiles.ProfileListScrollCommand());
            Commands.Add(new EyeTracking.OpenTobiiEyeControlOptions());
            Commands.Add(new ToggleUseHighContrastThemeCommand());
            Commands.Add(new EyeTracking.ToggleEyeTrackerPreventReselectionAction());

            // Wires every command to this plugin and to the shared document. A command added after
            // this loop would be left without either.
            foreach (PluginCommandClass<CoreSettingsDocument> item in Commands) {
                item.Plugin = this;
                item.Document = _document;
            }

            // Button types added here get the shared document through the loop below, and the same
            // cast rule as for commands applies to them.
            ButtonTypes.Add(new EyeTracking.Activation.DwellTimeStatusButton());
            ButtonTypes.Add(new EyeTracking.Activation.SwitchActivationStatusButton());
            ButtonTypes.Add(new EyeTracking.Activation.BlinkTimeStatusButton());
            ButtonTypes.Add(new EyeTracking.Activation.ActivationTypeCheckBox());
            ButtonTypes.Add(new EyeTracking.Feedback.FeedbackColorButton());
            ButtonTypes.Add(new EyeTracking.Feedback.FeedbackSizeStatusButton());
            ButtonTypes.Add(new EyeTracking.Feedback.FeedbackSizeCheckBox());
            ButtonTypes.Add(new EyeTracking.Feedback.DwellFeedbackTypeCheckBox());
            ButtonTypes.Add(new EyeTracking.Feedback.StaticFeedbackTypeCheckBox());
            ButtonTypes.Add(new EyeTracking.PauseOnButton());
            ButtonTypes.Add(new EyeTracking.PauseOffButton());
            ButtonTypes.Add(new EyeTracking.TecSDKVisibliltiyButton());
            ButtonTypes.Add(new EyeTracking.Profiles.ProfileListButtonType());
            ButtonTypes.Add(new EyeTracking.Profiles.ProfileListScrollButtonType());
            ButtonTypes.Add(new EyeTracking.Profiles.ProfileListSelectedCheckBox());
            ButtonTypes.Add(new EyeTracking.Profiles.ProfileListScrollStatusButtonType());
            ButtonTypes.Add(new EyeTracking.WindowsControl.WindowsControlTypeCheckBox());
            ButtonTypes.Add(new UseHighContrastButtonType());
            ButtonTypes.Add(new EyeTracking.EyeTrackerPreventReselectionSettingButtonType());

            // Only the button types registered so far get the document here.
            // GeneralSettingsToggleStatusButtonType is added after this loop and receives the
            // document through its constructor instead.
            foreach (PluginButtonTypeClass<CoreSettingsDocument> item in ButtonTypes) {
                item.Document = _document;
            }

            ButtonTypes.Add(new GeneralSettingsToggleStatusButtonType(_document));

            // To make sure they are initilized last
            foreach (PluginButtonTypeClass<CoreSettingsDocument> item in ButtonTypes) {
                // By this point every button type, including the one added just above, already
                // holds the document, so anything started by setting Plugin can use it.
                item.Plugin = this;
            }
        }

        /// <summary>
        /// The document's display is set before the base class handles the change, so it is already
        /// in place. A null display closes the profile handler after the base call.
        /// </summary>
        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            _document.DisplayDocument = displayDocument;
            base.SetDisplayDocument(displayDocument);
            if (displayDocument == null) {
                _document.ProfileHandler.Close();
            }
        }

        /// <summary>
        /// Maps host notifications to button updates. Each handled case updates only the button
        /// types tied to the changed value and sets refresh, so the window is redrawn once at the
        /// end however many updates ran. Notification IDs not listed here do nothing.
        /// </summary>
        public override void Notify(int notifyID, string extraInformation)
        {
            bool refresh = false;
            switch ((NotifyConstants) notifyID) {
                case NotifyConstants.EyeTrackerSettingsChanged: {
                    int setting;
                    // extraInformation carries the numeric setting ID. Text that is not an
                    // integer, such as "abc", skips the whole block, so no update and no refresh
                    // happen.
                    if (int.TryParse(extraInformation, out setting)) {
                        // Setting IDs with no case here act like the listed position and status
                        // values: they cause no update and no refresh.
                        switch ((EyeTrackerSettings) setting) {
                                // Do nothing for certain types
                            case EyeTrackerSettings.X:
                            case EyeTrackerSettings.Y:
                            case EyeTrackerSettings.CALIBRATION_STATUS:
                            case EyeTrackerSettings.TRACK_STATUS:
                            case EyeTrackerSettings.EYE_TRACKER_STATUS:
                                break;

                                // Feedback
                            case EyeTrackerSettings.DWELL_FEEDBACK_TYPE:
                                _document.UpdateEyeTrackingDwellFeedbackButtonTypes();
                                refresh = true;
                                break;
                            case EyeTrackerSettings.STATIC_FEEDBACK_TYPE:
                                _document.UpdateEyeTrackingStaticFeedbackButtonTypes();
                                refresh = true;
                                break;
                            case EyeTrackerSettings.DWELL_TIME_MS:
                                _document.UpdateEyeTrackingDwellTimeButtonTypes();
                                refresh = true;
                                break;
                            // Idle and click colors share one updater, so a change to either one
                            // updates all the feedback color buttons.
                            case EyeTrackerSettings.FEEDBACK_IDLE_COLOR:
                                _document.UpdateEyeTrackingFeedbackColorButtonTypes();
                                refresh = true;
                                break;
                            case EyeTrackerSettings.FEEDBACK_CLICK_COLOR:
                                _document.UpdateEyeTrackingFeedbackColorButtonTypes();
                                refresh = true;
                                break;
                            case EyeTrackerSettings.FEEDBACK_RADIUS:
                                _document.UpdateEyeTrackingFeedbackSizeButtonTypes();
                                refresh = true;
                                break;

                                // Blink
                            case EyeTrackerSettings.MIN_BLINK_DURATION_MS:
                                _document.UpdateEyeTrackingBlinkTimeButtonTypes();
                                refresh = true;
                                break;
                            // Both blink limits go to the same updater as the minimum case.
                            case EyeTrackerSettings.MAX_BLINK_DURATION_MS:
                                _document.UpdateEyeTrackingBlinkTimeButtonTypes();
                                refresh = true;
                                break;

                                // Activation
                            case EyeTrackerSettings.ACTIVATION_TYPE:
                                _document.UpdateEyeTrackingActivationTypeButtonTypes();
                                refresh = true;
                                break;
                            case EyeTrackerSettings.SWITCH_PRESS_DURATION:
                                _document.UpdateEyeTrackingSwitchActivationButtonTypes();
                                refresh = true;
                                break;
                            // Press and repeat durations both update the switch-activation
                            // buttons.
                            case EyeTrackerSettings.SWITCH_REPEATE_DURATION:
                                _document.UpdateEyeTrackingSwitchActivationButtonTypes();
                                refresh = true;
                                break;


                            // The current profile is read from the eye-tracker wrapper and saved
                            // to the user settings so it persists. The profile handler then
                            // reloads, and the profile buttons are updated last, after that
                            // reload.
                            case EyeTrackerSettings.CURRENT_USER_PROFILE:
                                refresh = true;
                                Properties.Settings.Default.EyeTrackingProfile = DisplayDocument.Application.Tools.MyTobiiWrapper.
                                    GetCurrentUserProfile();
                                Properties.Settings.Default.Save();
                                _document.ProfileHandler.Refresh();
                                _document.UpdateEyeTrackingProfileButtonTypes();
                                break;

                            // The Windows-control buttons are updated, but refresh stays false, so
                            // this case triggers no window refresh.
                            case EyeTrackerSettings.WINDOWS_CONTROL_TYPE:
                                _document.UpdateWindowsControlTypeButtons();
                                break;
                        }
                    }
                    break;
                }
                // A change in pause state updates the pause buttons and refreshes the window.
                case NotifyConstants.EyeTrackerPausedChanged:
                    refresh = true;
                    _document.UpdateEyeTrackingPauseButtonTypes();
                    break;
                // Any user settings change updates the general settings toggle buttons.
                case NotifyConstants.UserSettingsChanged:
                    refresh = true;
                    _document.UpdateGeneralSettingsToggles();
                    break;

                // Follows the same steps as the CURRENT_USER_PROFILE setting case above, and the
                // two must be kept alike if either one changes.
                case NotifyConstants.EyeTrackerProfileChanged: {
                        refresh = true;
                        Properties.Settings.Default.EyeTrackingProfile = DisplayDocument.Application.Tools.MyTobiiWrapper.
                            GetCurrentUserProfile();
                        Properties.Settings.Default.Save();
                        _document.ProfileHandler.Refresh();
                        _document.UpdateEyeTrackingProfileButtonTypes();
                    }
                    break;
            }
            // One refresh covers all the updates made above, and cases that leave refresh false
            // skip it.
            if (refresh) {
                DisplayDocument.Application.Tools.Window.Refresh();
            }
        }

        /// <summary>
        /// Translates a line from an older script format into current commands. Returning true
        /// marks the line as handled even when nothing was added to the converter, while false
        /// leaves it unhandled by this plugin. Command names are matched case-insensitively.
        /// </summary>
        public override bool ConvertCommand(string line)
        {
            Version3ScriptCommandParser parser = new Version3ScriptCommandParser(line);
            string id = parser.GetCommand();
            Version3CommandConverter converter = DisplayDocument.Application.Tools.CommandConverter;
            // ManageContacts is consumed from every source, but only a COMMUNICATOR_4_8 source
            // gets a replacement command. From any other source the line is dropped.
            if (string.Compare(id, "ManageContacts", true) == 0) {
                if (converter.Source == CommandConverterSource.COMMUNICATOR_4_8) {
                    converter.AddCommand("{F07A6740-A51A-4bd7-AB6E-B90B36042AC3}");
                }
                return true;
            }
            else if (string.Compare(id, "SetInputMethod", true) == 0) {
                // The command is added before the method is checked, so an unrecognised method
                // name yields SetInputMethod with no parameters. Method names are compared
                // case-sensitively, unlike the command name. For example, "SWITCH_CONTROLLED_SCAN"
                // becomes Method 2 with ScanSwitchMode 4, while "KEY_CONTROLLED_SCAN" keeps Method
                // 2 but uses ScanSwitchMode 3.
                converter.AddCommand(SetInputMethodCommand.CommandID);
                string method = parser.GetParameter(0);
                if (method.Equals("MOUSE_CLICK")) {
                    converter.AddParameter("Method", 0.ToString());
                    converter.AddParameter("ScanSwitchMode", 3.ToString());
                }
                else if (method.Equals("MOUSE_DWELL")) {
                    converter.AddParameter("Method", 1.ToString());
                    converter.AddParameter("ScanSwitchMode", 3.ToString());
                }
                else if (method.Equals("SWITCH_CONTROLLED_SCAN")) {
                    converter.AddParameter("Method", 2.ToString());
                    converter.AddParameter("ScanSwitchMode", 4.ToString());
                }
                else if (method.Equals("KEY_CONTROLLED_SCAN")) {
                    converter.AddParameter("Method", 2.ToString());
                    converter.AddParameter("ScanSwitchMode", 3.ToString());
                }
                else if (method.Equals("MOUSE_CONTROLLED_SCAN")) {
                    converter.AddParameter("Method", 2.ToString());
                    converter.AddParameter("ScanSwitchMode", 4.ToString());
                }
                return true;
            }
            else if (string.Compare(id, "SetScanInterval", true) == 0) {
                // Only COMMUNICATOR_4_8 sources are converted, and lines from other sources are
                // consumed with no output.
                if (converter.Source == CommandConverterSource.COMMUNICATOR_4_8) {
                    converter.AddCommand(SetScanIntervalCommand.CommandID);
                    // The first parameter must be a whole number. long.Parse throws
                    // FormatException on text such as "1.5" or "abc", and OverflowException beyond
                    // the long range. The value passes through decimal with no fractional part, so
                    // "750" becomes NewDelay "750".
                    decimal scanInterval = long.Parse(parser.GetParameter(0));
                    converter.AddParameter("NewDelay", scanInterval.ToString());
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Base handling runs first. Then the document reacts to the logged-in profile and
        /// reapplies the stored prevent-reselection setting.
        /// </summary>
        public override void UserLoggedIn(string userName)
        {
            base.UserLoggedIn(userName);
            _document.AfterCommunicatorProfileLoggedIn();
            _document.UpdatePreventReselectionSettings();
        }

        /// <summary>
        /// Returns null rather than an empty list whenever there is nothing to offer. That happens
        /// with no display document, on a non-premium application, when the settings folder is
        /// missing, or when it holds no files directly inside it. Only top-level files count, so a
        /// folder holding only subfolders is treated as empty.
        /// </summary>
        public override List<PluginUserSetting> UserSettings()
        {
            if (DisplayDocument == null || !DisplayDocument.Application.IsPremium) { return null; }

            if (DisplayDocument != null) {
                List<PluginUserSetting> settings = new List<PluginUserSetting>();
                PluginUserSetting setting = new PluginUserSetting(Properties.Resources.UserSettingsName,
                                                                  Properties.Resources.UserSettingsDescription,
                                                                  1);

                if (System.IO.Directory.Exists(Properties.Settings.Default.DirectoryPath)) {
                    string[] files = System.IO.Directory.GetFiles(Properties.Settings.Default.DirectoryPath);
                    if (files.Length > 0) {
                        setting.AddUserSettingsPath(Properties.Settings.Default.DirectoryPath,true,false);
                    }
                }

                // A setting with no paths added is not offered.
                if (setting.GetUserSettingsCount() > 0) {
                    settings.Add(setting);
                    return settings;
                }
                return null;
            }
            return null;
        }
    }
}
