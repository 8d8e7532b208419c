namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
    /// <summary>
    /// The list of activation types for the eye tracker.
    /// </summary>
    public enum ActivationType
    {
        Dwell = 0,
        /// <summary>
        /// Switch and Blink take 1 and 2 implicitly, so inserting a member would shift them.
        /// </summary>
        Switch,
        Blink
    }
}
