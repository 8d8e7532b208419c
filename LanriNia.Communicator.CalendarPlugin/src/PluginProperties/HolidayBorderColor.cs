/*
 * Declares an Int calendar plugin property keyed by the GUID in PluginPropertyID. Its default is
 * red, converted by FastColorTranslator.ToWin32 into a decimal string held in a static field.
 */
using System;
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class HolidayBorderColor : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{3F0303D1-6A3E-4f60-9427-0E2B25DBEDD4}";

        static string _defaultColor = FastColorTranslator.ToWin32(Color.Red).ToString();

        public HolidayBorderColor()
            : base(PluginPropertyID,
                PluginPropertyType.Int,
                _defaultColor)
        {
        }
    }
}
