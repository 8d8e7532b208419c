/*
 * Declares a calendar plugin property of type PictureRef, identified by the fixed GUID in
 * PluginPropertyID, with an empty string as its default value.
 */
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class FebruaryPicture : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{CBB44C3C-6263-4352-B804-408A11C42D30}";

        public FebruaryPicture()
            : base(PluginPropertyID, 
                PluginPropertyType.PictureRef,
                "")
        {
        }
    }
}
