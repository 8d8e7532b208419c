/*
 * Declares a calendar plugin property of type PictureRef, identified by the fixed GUID in
 * PluginPropertyID, with string.Empty as its default value.
 */
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class MayPicture : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{318CFAC3-DDCB-4401-94DB-BB00AB52307C}";

        public MayPicture()
            : base(PluginPropertyID, 
                PluginPropertyType.PictureRef,
                string.Empty)
        {
        }
    }
}
