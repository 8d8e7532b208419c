using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.ActionBasics.EnableDisableToggle
{
    /// <summary>
    /// this enum defines the available operations to modify STATE of a ButtonInstance.
    /// </summary>
    public enum Operation
    {
        /// <summary>
        /// Toggle flips the present state rather than setting a fixed one.
        /// </summary>
        Enable,
        Disable,
        Toggle
    }


}
