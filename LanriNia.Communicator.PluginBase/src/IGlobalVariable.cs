namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// IPluginHandler looks global variables up by Name, so names must be distinct.
    /// </summary>
    public interface IGlobalVariable
    {
        /// <summary>
        /// Returns true if the global variable should be stored to config file at exit.
        /// </summary>
        bool Persistent { get; set; }

        /// <summary>
        /// Returns the name of the global variable.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Get and set the value of the global variable.
        /// </summary>
        string Value { get; set; }
    }
}
