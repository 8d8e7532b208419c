/*
 * Declares a calendar plugin property of type PictureRef, identified by the fixed GUID in
 * PluginPropertyID, with string.Empty as its default value.
 */
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class JunePicture : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{1997C69F-7906-478f-A843-4FD7D9134FF2}";

        public JunePicture()
            : base(PluginPropertyID, 
                PluginPropertyType.PictureRef,
                string.Empty)
        {
        }
    }
}
