/*
 * Declares the configuration item for the border color of the selected history period, registered
 * under a fixed id with a red default.
 */
using System.Diagnostics.CodeAnalysis;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.SkypePlugin.PluginProperties
{
  [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
  internal class HistoryPeriodSelectedBorderColorProperty : PluginPropertyClass<SkypeDocument>
  {
    public const string PluginPropertyID = "{9E70A4D9-8241-4223-8E14-6EF415829E53}";
    /// <summary>
    /// Red converted to its Win32 numeric form and kept as text, computed once for the type and
    /// shared by every instance.
    /// </summary>
    private static string _defaultColor = FastColorTranslator.ToWin32(System.Drawing.Color.Red).ToString();

    public HistoryPeriodSelectedBorderColorProperty()
        : base(PluginPropertyID, PluginPropertyType.ConfigurationItem, _defaultColor) { }
  }
}
