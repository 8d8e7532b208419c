/*
 * Declares a calendar plugin property of type PictureRef, identified by the fixed GUID in
 * PluginPropertyID, with string.Empty as its default value.
 */
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class OctoberPicture : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{3531EF48-66BA-4885-AE63-68CF898DC068}";

        public OctoberPicture()
            : base(PluginPropertyID,
                PluginPropertyType.PictureRef,
                string.Empty)
        {
        }
    }
}
