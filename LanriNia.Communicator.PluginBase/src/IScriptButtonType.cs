using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// The ID and properties of a button type inside a button template.
    /// </summary>
    public interface IScriptButtonType
    {
        /// <summary>
        /// Returns the unique identifier of this button type.
        /// </summary>
        string ID { get; set; }

        /// <summary>
        /// Returns a list of the button type's properties.
        /// </summary>
        List<IProperty> ButtonTypeProperties { get; set; }

    }
}
