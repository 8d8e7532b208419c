/*
 * Declares a calendar plugin property of type PictureRef, identified by the fixed GUID in
 * PluginPropertyID, with an empty string as its default value.
 */
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class JanuaryPicture : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{CF4F94C4-D086-4dbe-9017-F2F417EBA224}";

        public JanuaryPicture()
            : base(PluginPropertyID,
                PluginPropertyType.PictureRef,
                "")
        {
        }
    }
}
