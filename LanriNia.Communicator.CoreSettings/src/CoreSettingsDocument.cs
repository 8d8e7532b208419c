/*
 * Holds the core settings plugin's link to the display document and refreshes eye-tracking buttons
 * by asking the application's button type handler to update every button of a given type ID. After
 * a user logs in, AfterCommunicatorProfileLoggedIn points saved settings at that user's settings
 * folder, picks or derives an eye-tracking profile name, creates that profile if it is missing and
 * makes it current. DisplayDocument must be assigned before any other member is used, because the
 * update methods and the lazily built ProfileHandler all read it. UpdatePreventReselectionSettings
 * copies the saved reselection options into the eye-tracker wrapper.
 */
using System.IO;
using LanriNia.Communicator.CoreSettings.EyeTracking;
using LanriNia.Communicator.CoreSettings.EyeTracking.Activation;
using LanriNia.Communicator.CoreSettings.EyeTracking.Feedback;
using LanriNia.Communicator.CoreSettings.EyeTracking.Profiles;
using VSCommunicatorLib;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.CoreSettings.Utilities;
using System.Diagnostics;

namespace LanriNia.Communicator.CoreSettings
{
    public class CoreSettingsDocument
    {
        private const string SettingsFolder = "Core Settings";
        private DisplayDocument _displaydocument;
        private ProfileHandler _profileHandler;
        internal delegate void GeneralSettingsChangedEventHandler();
        /// <summary>
        /// Raised by UpdateGeneralSettingsToggles so that subscribers can refresh their general
        /// settings toggles.
        /// </summary>
        internal event GeneralSettingsChangedEventHandler OnGeneralSettingsChanged;

        internal CoreSettingsDocument()
        {
            // Stays null until the DisplayDocument setter is called, and every Update method fails
            // until then.
            _displaydocument = null;
        }

        public DisplayDocument DisplayDocument
        {
            get { return _displaydocument; }
            set { _displaydocument = value; }
        }

        public void UpdateGeneralSettingsToggles()
        {
            // The null check skips raising the event when nobody has subscribed, which would
            // otherwise throw.
            if (OnGeneralSettingsChanged != null)
            {
                OnGeneralSettingsChanged();
            }
        }

        public void UpdateEyeTrackingDwellTimeButtonTypes()
        {
            IButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonHandler.UpdateButtonsByType(DwellTimeStatusButton.ButtonTypeID);
        }

        public void UpdateEyeTrackingBlinkTimeButtonTypes()
        {
            IButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonHandler.UpdateButtonsByType(BlinkTimeStatusButton.ButtonTypeID);
        }

        public void UpdateEyeTrackingSwitchActivationButtonTypes()
        {
            IButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonHandler.UpdateButtonsByType(SwitchActivationStatusButton.ButtonTypeID);
        }

        public void UpdateEyeTrackingDwellFeedbackButtonTypes()
        {
            IButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonHandler.UpdateButtonsByType(DwellFeedbackTypeCheckBox.ButtonTypeID);
        }

        public void UpdateEyeTrackingStaticFeedbackButtonTypes()
        {
            IButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonHandler.UpdateButtonsByType(StaticFeedbackTypeCheckBox.ButtonTypeID);
        }

        public void UpdateEyeTrackingFeedbackColorButtonTypes()
        {
            IButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonHandler.UpdateButtonsByType(FeedbackColorButton.ButtonTypeID);
        }

        public void UpdateEyeTrackingFeedbackSizeButtonTypes()
        {
            IButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonHandler.UpdateButtonsByType(FeedbackSizeStatusButton.ButtonTypeID);
            // Feedback size is shown by two button types, a status button and a check box, so both
            // are refreshed.
            buttonHandler.UpdateButtonsByType(FeedbackSizeCheckBox.ButtonTypeID);
        }

        public void UpdateEyeTrackingActivationTypeButtonTypes()
        {
            IButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonHandler.UpdateButtonsByType(ActivationTypeCheckBox.ButtonTypeID);
        }

        public void UpdateEyeTrackingProfileButtonTypes()
        {
            ButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            // Refreshes the profile list buttons first. It then calls each per-setting update
            // method in this class, so every eye-tracking setting button is redrawn for the
            // current profile.
            buttonHandler.UpdateButtonsByType(ProfileListButtonType.ButtonTypeID);
            buttonHandler.UpdateButtonsByType(ProfileListScrollButtonType.ButtonTypeID);
            buttonHandler.UpdateButtonsByType(ProfileListSelectedCheckBox.ButtonTypeID);
            buttonHandler.UpdateButtonsByType(ProfileListScrollStatusButtonType.ButtonTypeID);
            UpdateEyeTrackingDwellTimeButtonTypes();
            UpdateEyeTrackingBlinkTimeButtonTypes();
            UpdateEyeTrackingSwitchActivationButtonTypes();
            UpdateEyeTrackingDwellFeedbackButtonTypes();
            UpdateEyeTrackingStaticFeedbackButtonTypes();
            UpdateEyeTrackingFeedbackColorButtonTypes();
            UpdateEyeTrackingFeedbackSizeButtonTypes();
            UpdateEyeTrackingActivationTypeButtonTypes();
        }

        public void UpdateEyeTrackingPauseButtonTypes()
        {
            // Both pause buttons are refreshed in either case; only the order of the two refreshes
            // depends on the Pause state.
            if (DisplayDocument.Application.Tools.MyTobiiWrapper.Pause)
            {
                DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(PauseOnButton.ButtonTypeID);
                DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(PauseOffButton.ButtonTypeID);
            }
            else
            {
                DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(PauseOffButton.ButtonTypeID);
                DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(PauseOnButton.ButtonTypeID);
            }
        }

        internal void UpdateWindowsControlTypeButtons()
        {
            DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{B7F3B94F-CDEA-49A5-9834-B02D0561CD58}");
        }

        internal void AfterCommunicatorProfileLoggedIn()
        {
            // Builds the user's "Core Settings" folder path with a trailing separator, so file
            // names can be appended directly.
            string settingsFolder = DisplayDocument.Application.ActiveUser.GetDefaultFolder(UserFolder.UserFolder_Settings) + Path.DirectorySeparatorChar + "Core Settings" + Path.DirectorySeparatorChar;
            if (!Directory.Exists(settingsFolder))
            {
                Directory.CreateDirectory(settingsFolder);
            }
            // Trace output written during profile setup goes to EyeTrackingProfiles.log in the
            // settings folder until the listener is closed at the end of this method.
            TextWriterTraceListener fileListener = CreateFileIfNeededAndReturnListener(settingsFolder + "EyeTrackingProfiles.log");
            System.Diagnostics.Trace.Listeners.Add(fileListener);
            // This is checked before Settings is pointed at the folder, and it records whether the
            // user already had saved settings.
            bool userFileFileExisted = System.IO.File.Exists(settingsFolder + "user.config");
            Settings.Default.SetDirectory(settingsFolder);
            bool eyeTrackingProfileExists = false;
            string eyeTrackingProfileName = Settings.Default.EyeTrackingProfile;
            // An empty stored name means no eye-tracking profile has been chosen for this user
            // yet, so one is derived from the user's name and saved.
            if (string.IsNullOrEmpty(eyeTrackingProfileName))
            {
                string communicatorUserProfileName = DisplayDocument.Application.ActiveUser.UserInformation.Name;
                string profileNameToTry = communicatorUserProfileName;
                if (!userFileFileExisted)
                {
                    // Suffixes are tried only when the user had no settings file, to avoid reusing
                    // a profile that already exists. Example: if "User" and "User (2)" exist, the
                    // loop stops at "User (3)". The last name tried is "User (999)", and it is
                    // used even if that name is already taken.
                    for (int ind = 2; ProfileHandler.EyeTrackingProfileExists(profileNameToTry) && ind < 1000; ++ind)
                    {
                        profileNameToTry = string.Format("{0} ({1})", communicatorUserProfileName, ind);
                    }
                }
                eyeTrackingProfileName = profileNameToTry;
                Settings.Default.EyeTrackingProfile = eyeTrackingProfileName;
                Settings.Default.Save();
            }
            // A stored or newly derived name that has no eye-tracking profile yet gets one created
            // before it is made current.
            eyeTrackingProfileExists = ProfileHandler.EyeTrackingProfileExists(eyeTrackingProfileName);
            if (!eyeTrackingProfileExists)
            {
                DisplayDocument.Application.Tools.MyTobiiWrapper.CreateUserProfile(eyeTrackingProfileName);
            }
            DisplayDocument.Application.Tools.MyTobiiWrapper.SetCurrentUserProfile(eyeTrackingProfileName);
            fileListener.Close();
        }

        /// <summary>
        /// Returns a trace listener writing to filepath. A missing file is created; an existing
        /// file is opened through StreamWriter, which overwrites it, so the log keeps only the
        /// latest login's output.
        /// </summary>
        private static TextWriterTraceListener CreateFileIfNeededAndReturnListener(string filepath)
        {
            if (!File.Exists(filepath))
            {
                return new TextWriterTraceListener(File.Create(filepath));
            }
            return new TextWriterTraceListener(new StreamWriter(filepath));
        }

        public ProfileHandler ProfileHandler
        {
            // Built on first access from the current DisplayDocument, so DisplayDocument must
            // already be set. Later changes to DisplayDocument don't affect an existing handler
            // unless the setter replaces it.
            get
            {
                if (_profileHandler == null)
                {
                    _profileHandler = new ProfileHandler(DisplayDocument);
                }
                return _profileHandler;
            }
            set { _profileHandler = value; }
        }

        public void UpdatePreventReselectionSettings()
        {
            // Copies five saved reselection settings into the eye-tracker wrapper, then records in
            // metrics whether prevent-reselection is on.
            DisplayDocument.Application.Tools.MyTobiiWrapper.EyeTrackerPreventReselection = Settings.Default.EyeTrackerPreventReselection;
            DisplayDocument.Application.Tools.MyTobiiWrapper.EyeTrackerShowPreventReselectionArea = Settings.Default.EyeTrackerShowPreventReselectionArea;
            DisplayDocument.Application.Tools.MyTobiiWrapper.EyeTrackerReselectionAreaScaleFactor = Settings.Default.EyeTrackerPreventReselectionAreaScaleFactor;
            DisplayDocument.Application.Tools.MyTobiiWrapper.EyeTrackerMaxReselectionAreaSize = Settings.Default.EyeTrackerPreventReselectionAreaMaxSize;
            DisplayDocument.Application.Tools.MyTobiiWrapper.EyeTrackerClearPreventReselectAreaOnPageChange = Settings.Default.EyeTrackerClearPreventAreaOnPageChange;
            MetricsManager.LogUseEyeTrackerPreventReselection(Settings.Default.EyeTrackerPreventReselection);
        }
    }
}
