/*
 * Declares a calendar plugin property of type Int, identified by the fixed GUID in
 * PluginPropertyID, whose default value is the string "-1" until set.
 */
using System;
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class SelectedDayBGColor : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{79308C81-6905-4e4a-9D09-67840B1D854B}";

        public SelectedDayBGColor()
            : base(PluginPropertyID,
                PluginPropertyType.Int,
                "-1")
        {
        }
    }
}
