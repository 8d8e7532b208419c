/*
 * Declares a PictureRef calendar plugin property, keyed by the fixed GUID in PluginPropertyID,
 * whose default value is an empty string.
 */
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class AugustPicture : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{03733356-0DAA-4541-BDFE-89472C7F710C}";

        public AugustPicture()
            : base(PluginPropertyID, 
                PluginPropertyType.PictureRef,
                "")
        {
        }
    }
}
