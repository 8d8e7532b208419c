/*
 * Declares a calendar plugin property of type PictureRef, keyed by the fixed GUID in
 * PluginPropertyID, with an empty string as its default.
 */
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class AprilPicture : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{394E5116-2431-4b91-BDA3-3193362E261A}";

        public AprilPicture()
            : base(PluginPropertyID, 
                PluginPropertyType.PictureRef,
                "")
        {
        }
    }
}
