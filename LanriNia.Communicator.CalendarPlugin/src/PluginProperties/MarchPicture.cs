/*
 * Declares a calendar plugin property of type PictureRef, identified by the fixed GUID in
 * PluginPropertyID, with string.Empty as its default value.
 */
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class MarchPicture : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{E2EF1919-C3DA-4a86-AC37-70E432CF11F7}";

        public MarchPicture()
            : base(PluginPropertyID, 
                PluginPropertyType.PictureRef,
                string.Empty)
        {
        }
    }
}
