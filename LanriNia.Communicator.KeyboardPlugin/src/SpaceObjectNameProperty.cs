/*
 * Registers a text-valued plugin property for the space button's object name under a fixed
 * identifier, with an empty string passed last.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.KeyboardPlugin
{
    class SpaceObjectNameProperty: PluginPropertyClass<KeyboardDocument>
    {
        public const string PluginPropertyID = "{6241B6C0-F0EB-4f1f-9B8E-5A61006B37C5}";
        
        public SpaceObjectNameProperty(): base(PluginPropertyID, PluginPropertyType.QUERY_TEXTVALUE, "")
        {
            
        }
    }
}
