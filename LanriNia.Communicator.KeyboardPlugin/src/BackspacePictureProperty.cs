/*
 * Declares a picture-typed plug-in property for keyboard documents under a fixed ID, starting from
 * an empty string as its default value, with all behaviour coming from the base class.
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
    /// Represents the picture properties.
    /// </summary>
    public class BackspacePictureProperty : PluginPropertyClass<KeyboardDocument>
    {
        public const string PluginPropertyID = "{4CF53982-C0B7-40df-8362-618DC8E93421}";

        public BackspacePictureProperty()
            : base(PluginPropertyID, PluginPropertyType.Picture, "")
        {
        }
    }
}
