/*
 * Declares a calendar plugin property of type PictureRef, identified by the fixed GUID in
 * PluginPropertyID, with an empty string as its default value.
 */
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class DecemberPicture : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{AAFFD2F5-75A3-42db-A212-5A24445F6BDF}";

        public DecemberPicture()
            : base(PluginPropertyID, 
                PluginPropertyType.PictureRef,
                "")
        {
        }
    }
}
