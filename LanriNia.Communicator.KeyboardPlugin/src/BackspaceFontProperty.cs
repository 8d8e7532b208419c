/*
 * Declares a short-string plug-in property for keyboard documents under a fixed ID, with an empty
 * string as its default value, and leaves all storage and handling to the base class.
 */
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.KeyboardPlugin
{
    public class BackspaceFontProperty : PluginPropertyClass<KeyboardDocument>
    {
        public const string PluginPropertyID = "{3EFF7D68-DE24-4750-8223-B97298367DD1}";

        public BackspaceFontProperty()
            : base(PluginPropertyID, PluginPropertyType.ShortString, "")
        {
        }
    }
}
