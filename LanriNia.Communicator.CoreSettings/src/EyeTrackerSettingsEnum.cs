namespace LanriNia.Communicator.CoreSettings
{
    /// <summary>
    /// Eye Tracker Settings DWORD constants
    /// Grouped by MPaCi Component (TrackStatus, Calibration)
    /// </summary>
    public enum EyeTrackerSettings : int
    {
        // TrackStatus
        DWELL_FEEDBACK_TYPE = 0,
        STATIC_FEEDBACK_TYPE = 1,
        FEEDBACK_IDLE_COLOR = 2,
        FEEDBACK_CLICK_COLOR = 3,
        FEEDBACK_RADIUS = 4,
        /// <summary>
        /// Numbering jumps from 4 to 10. Every value is explicit and must keep its number.
        /// </summary>
        ACTIVATION_TYPE = 10,
        DWELL_TIME_MS = 11,
        MIN_BLINK_DURATION_MS = 12,
        MAX_BLINK_DURATION_MS = 13,
        SWITCH_PRESS_DURATION = 14,
        SWITCH_REPEATE_DURATION = 15,

        // Calibration
        CALIBRATION_STIMULUS_SIZE = 100,
        /// <summary>
        /// Calibration settings occupy 100 to 106, and settings for both components start at 200.
        /// </summary>
        CALIBRATION_STIMULUS_SPEED = 101,
        CALIBRATION_KEYBOARD_STEPTHROUGH = 102,
        CALIBRATION_POINT_COLOR = 103,
        CALIBRATION_BACKGROUND_COLOR = 104,
        CALIBRATION_AREA = 105,
        NUMBER_OF_CALIBRATION_POINTS = 106,

        // Both
        ACTIVE_EYE = 200,
        TRACK_STATUS_AREA = 201,

        /// <summary>
        /// The values 300 and 600 sit outside the grouped ranges.
        /// </summary>
        CURRENT_USER_PROFILE = 300,

        // Tracker state reported with the settings (gaze position and statuses); numbered here
        // in the free range between 300 and 600.
        X = 400,
        Y = 401,
        CALIBRATION_STATUS = 402,
        TRACK_STATUS = 403,
        EYE_TRACKER_STATUS = 404,

        WINDOWS_CONTROL_TYPE = 600
    };

    /// <summary>
    /// The MPaCi components.
    /// </summary>
    public enum MpaciComponent : System.Int16
    {
        /// <summary>
        /// The enum is backed by Int16, so every value must fit in a signed 16-bit integer.
        /// </summary>
        TRACKSTATUS_WINDOW = 0,
        CALIBRATION_WINDOW = 1
    }
    
    /// <summary>
    /// Specifies how the scaling should be applied to the eye tracker settings.
    /// </summary>
    public enum ChangeSpeedType : int
    {
        /// <summary>
        /// The eye tracker setting will be set directly to the amount specified.
        /// </summary>
        Exact,

        /// <summary>
        /// The eye tracker setting will be changed to a slower tracking speed.  The amount specifies the number of steps to apply.
        /// </summary>
        Slower,

        /// <summary>
        /// The eye tracker setting will be changed to a faster tracking speed.  The amount specifies the number of steps to apply.
        /// </summary>
        Faster
    };
}
