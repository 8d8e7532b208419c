namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    /// <summary>
    /// The list of dwell (pointing method) feedback types.
    /// </summary>
    public enum DwellFeedbackType
    {
        /// <summary>
        /// These take the implicit values 0, 1 and 2, so reordering changes their numbers.
        /// </summary>
        ShrinkingDot,
        Clock,
        Invisible
    }
}
