/*
 * Declares an Int calendar plugin property keyed by the GUID in PluginPropertyID. Its default is
 * red, converted once by FastColorTranslator.ToWin32 and kept as a decimal string in a static
 * readonly field shared by every instance.
 */
using System;
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginUtilities.Performance;
using System.Drawing;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class AppointmentBorderColor : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{CF9261A4-8ACD-4596-9522-67FB5FBA6331}";

        readonly static string _defaultColor = FastColorTranslator.ToWin32(Color.Red).ToString();

        public AppointmentBorderColor()
            : base(PluginPropertyID, 
                PluginPropertyType.Int,
                _defaultColor)
        {
        }
    }
}
