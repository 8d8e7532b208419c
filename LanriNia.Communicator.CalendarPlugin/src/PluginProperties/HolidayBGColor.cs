/*
 * Declares a calendar plugin property of type Int, identified by the fixed GUID in
 * PluginPropertyID, whose default value is the string "-1" until set.
 */
using System;
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class HolidayBGColor : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{50E1FC62-6163-4721-A1B8-8DA12EAE4527}";

        public HolidayBGColor()
            : base(PluginPropertyID,
                PluginPropertyType.Int,
                "-1")
        {
        }
    }
}
