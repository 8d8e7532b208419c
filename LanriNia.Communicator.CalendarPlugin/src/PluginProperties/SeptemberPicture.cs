/*
 * Declares a calendar plugin property of type PictureRef, identified by the fixed GUID in
 * PluginPropertyID, with string.Empty as its default value.
 */
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class SeptemberPicture : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{F5CC9F38-01E2-4d71-A086-61CD86E398B2}";

        public SeptemberPicture()
            : base(PluginPropertyID, 
                PluginPropertyType.PictureRef,
                string.Empty)
        {
        }
    }
}
