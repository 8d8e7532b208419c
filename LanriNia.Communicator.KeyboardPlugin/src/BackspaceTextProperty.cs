/*
 * Defines a plug-in property for the keyboard document by handing a fixed ID, a type and a default
 * value to the base property class.
 */
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.KeyboardPlugin
{
    /// <summary>
    /// Short string property holding the backspace text, empty by default.
    /// </summary>
    class BackspaceTextProperty : PluginPropertyClass<KeyboardDocument>
    {
        /// <summary>
        /// The base constructor receives this as the property's identity, and the public constant
        /// lets other code refer to the same ID.
        /// </summary>
        public const string PluginPropertyID = "{18080AA4-619D-4e31-B56D-B6DF1558A5C3}";

        /// <summary>
        /// Takes no arguments, so every instance gets the same ID, ShortString type and empty
        /// default.
        /// </summary>
        public BackspaceTextProperty()
            : base(PluginPropertyID, PluginPropertyType.ShortString, "")
        {
        }
    }
}
