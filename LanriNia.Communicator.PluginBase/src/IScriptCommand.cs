using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// The ID and properties of a command inside a button template.
    /// </summary>
    public interface IScriptCommand
    {
        /// <summary>
        /// Returns the unique identifier of this command.
        /// </summary>
        string ID { get; set; }

        /// <summary>
        /// Returns a list of the command's properties.
        /// </summary>
        List<IProperty> CommandProperties { get; set; }

    }
}
