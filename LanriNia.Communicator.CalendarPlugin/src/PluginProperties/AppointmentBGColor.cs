/*
 * Declares a calendar plugin property of type Int, keyed by the fixed GUID in PluginPropertyID,
 * whose default value is the string "-1" until it is set.
 */
using System;
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class AppointmentBGColor : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{04FFD5EB-D394-415d-87D0-E21E29557421}";

        public AppointmentBGColor()
            : base(PluginPropertyID, 
                PluginPropertyType.Int,
                "-1")
        {
        }
    }
}
