/*
 * Declares a calendar plugin property of type PictureRef, identified by the fixed GUID in
 * PluginPropertyID, with string.Empty as its default value.
 */
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class NovemberPicture : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{123313D0-3859-45cd-BE22-5F0080C6C008}";

        public NovemberPicture()
            : base(PluginPropertyID,
                PluginPropertyType.PictureRef,
                string.Empty)
        {
        }
    }
}
