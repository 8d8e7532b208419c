namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    /// <summary>
    /// The list of eye tracker static (fixation) feedback types.
    /// </summary>
    public enum StaticFeedbackType
    {
        /// <summary>
        /// Circle is 0 and Invisible is 1. The order fixes these values.
        /// </summary>
        Circle,
        Invisible
    }
}
