/*
 * Declares a short-string plug-in property for keyboard documents under its own fixed ID, with an
 * empty string as the default value, and relies entirely on the base class.
 */
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.KeyboardPlugin
{
    class BackspaceObjectNameProperty : PluginPropertyClass<KeyboardDocument>
    {
        public const string PluginPropertyID = "{1626C5F1-AE27-41e4-BDA8-DC08189D3580}";

        public BackspaceObjectNameProperty()
            : base(PluginPropertyID, PluginPropertyType.ShortString, "")
        {
        }
    }
}
