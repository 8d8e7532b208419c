namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Members take explicit and implicit numbers. DisplayOpen is 1, so Resize is 9, and 10 and 11
    /// are unused.
    /// </summary>
    public enum NotifyConstants
    {
        DisplayOpen = 1,
        DisplayClose,
        PageOpen,
        PageClose,
        ButtonDown,
        ButtonUp,
        BeforeModeChange,
        AfterModeChange,
        Resize,
        /// <summary>
        /// Explicit 12 skips 10 and 11. Inserting a member here shifts every implicit value up to
        /// VariableChanged, which is 29.
        /// </summary>
        ScanGroupChange = 12,
        ScanButtonChange,
        PredictionChange,
        MessageWindowChange,
        ContactChange,
        PhrasesChange,
        MsgboxClosed,
        PopupPageOpen,
        PopupPageClose,
        KeyboardLayoutChange,
        PostPageOpen,
        PostPopupPageOpen,
        PhrasePredictionChange,
        PopupPageOpenCompleted,
        UserChange,
        UserSettingsChanged,
        WebcamPictureTaken,
        VariableChanged,

        //EyeTracker Notifications

        EyeTrackerSettingsChanged = 31,
        EyeTrackerPausedChanged,
        EyeTrackerConnectedChanged,
        EyeTrackerTrackStatusVisabilityChanged,

        PhoneCallBegins,
        PhoneCallEnds,

        ImeCandidateListChanged,
        ImeCompositionChanged,
        ImeOpenCandidateListPopup,
        ImeCloseCandidateListPopup,

        /// <summary>
        /// Explicit 42 follows ImeCloseCandidateListPopup at 40, leaving 41 unused.
        /// </summary>
        MessageWindowSelectionChanged = 42,
        ImeOnOffStatusChanged,
        ImeInputModeChanged,
        ImeConvertionModeChanged,

        EyeTrackerProfileChanged,
        DeviceChanged,

        UseModeActivated,
        UseModeDeactivated,

        SelectedPageSetsChanged,

        /// <summary>
        /// The licence changed (the Chat plug-in reacts to it). Follows the last number of eNotify.
        /// </summary>
        LicenseChanged = SelectedPageSetsChanged + 6,

        /// <summary>
        /// The host's timer interval changed (the E-mail plug-in reacts to it). Follows LicenseChanged.
        /// </summary>
        ChangeTimerInterval,
    }
}
