/*
 * Registers a text-valued plugin property for the space button's font under a fixed identifier.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.KeyboardPlugin
{
    class SpaceFontProperty: PluginPropertyClass<KeyboardDocument>
    {
        public const string PluginPropertyID = "{4E375289-DD71-4f7c-9132-6C83E55E6EEC}";

        public SpaceFontProperty(): base(PluginPropertyID, PluginPropertyType.QUERY_TEXTVALUE, "")
        {
        }
    }
}
