/*
 * Declares the configuration item for the background color of the selected history period,
 * registered under a fixed id with a transparent default.
 */
using System.Diagnostics.CodeAnalysis;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.SkypePlugin.PluginProperties
{
  [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
  internal class HistoryPeriodSelectedBgColorProperty : PluginPropertyClass<SkypeDocument>
  {
    public const string PluginPropertyID = "{A682817D-9762-4265-A31A-579AD17C16DC}";
    /// <summary>
    /// The color converted to its Win32 numeric form and kept as text, computed once for the type
    /// and given to every instance.
    /// </summary>
    private static string DefaultBackground = FastColorTranslator.ToWin32(System.Drawing.Color.Transparent).ToString();

    public HistoryPeriodSelectedBgColorProperty()
        : base(PluginPropertyID, PluginPropertyType.ConfigurationItem, DefaultBackground) { }
  }
}
