/*
 * Declares a PictureRef calendar plugin property, keyed by the fixed GUID in PluginPropertyID,
 * whose default value is an empty string.
 */
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class JulyPicture : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{447DB387-8CE7-40b8-A93D-ECAF88420181}";

        public JulyPicture()
            : base(PluginPropertyID, 
                PluginPropertyType.PictureRef,
                "")
        {
        }
    }
}
