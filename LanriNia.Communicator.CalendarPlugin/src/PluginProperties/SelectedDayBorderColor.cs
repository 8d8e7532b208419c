/*
 * Declares an Int calendar plugin property keyed by the GUID in PluginPropertyID. Its default is
 * yellow, converted once by FastColorTranslator.ToWin32 and kept as a decimal string in a static
 * readonly field shared by every instance.
 */
using System;
using LanriNia.Communicator.PluginBase;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginUtilities.Performance;
using System.Drawing;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    class SelectedDayBorderColor : PluginPropertyClass<CalendarDocument>
    {
        public const string PluginPropertyID = "{CF991B05-DA30-41b8-A8D8-AFE3C3989427}";

        readonly static string _defaultColor = FastColorTranslator.ToWin32(Color.Yellow).ToString();

        public SelectedDayBorderColor()
            : base(PluginPropertyID,
                PluginPropertyType.Int,
                _defaultColor)
        {
        }
    }
}
