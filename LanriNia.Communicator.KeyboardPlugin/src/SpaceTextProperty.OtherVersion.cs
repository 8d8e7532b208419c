/*
 * Registers a text-valued plugin property for the space button's text under a fixed identifier.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.KeyboardPlugin
{
    class SpaceTextProperty: PluginPropertyClass<KeyboardDocument>
    {
        public const string PluginPropertyID = "{00698CCC-8882-4cb2-88E1-C77E3DAD3069}";
        
        public SpaceTextProperty(): base(PluginPropertyID, PluginPropertyType.QUERY_TEXTVALUE, "")
        {
            
        }
    }
}
