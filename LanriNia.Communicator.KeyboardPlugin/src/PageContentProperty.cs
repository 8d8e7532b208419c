/*
 * Declares an integer plug-in property for keyboard documents under a fixed ID, with its default
 * value given as the string "1" and all handling left to the base class.
 */
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.KeyboardPlugin
{
    class PageContentProperty : PluginPropertyClass<KeyboardDocument>
    {
        public const string PluginPropertyID = "{660C97E0-FFBB-4b8a-AA4A-B438986E1711}";
        
        public PageContentProperty()
            : base(PluginPropertyID, PluginPropertyType.Integer, "1")
        {
        }
    }
}
