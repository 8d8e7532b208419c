namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
    /// <summary>
    /// How to change the value.
    /// </summary>
    public enum ChangeType
    {
        /// <summary>
        /// Directly set the value to the specified amount.
        /// </summary>
        Absolute,
        /// <summary>
        /// Increase the value by the specified amount.
        /// </summary>
        Increase,
        /// <summary>
        /// Decrease the value by the specified amount.
        /// </summary>
        Decrease
    }
}
