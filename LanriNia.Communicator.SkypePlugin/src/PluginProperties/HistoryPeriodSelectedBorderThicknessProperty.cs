/*
 * Declares the configuration item for the border thickness of the selected history period,
 * registered under a fixed id.
 */
using System.Diagnostics.CodeAnalysis;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.SkypePlugin.PluginProperties
{
  [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
  internal class HistoryPeriodSelectedBorderThicknessProperty : PluginPropertyClass<SkypeDocument>
  {
    public const string PluginPropertyID = "{4678959E-37CF-454C-8CBE-4BA520ADA6ED}";
    /// <summary>
    /// The default is kept as the text "-1" and handed unchanged to the base constructor.
    /// </summary>
    private const string DefaultPluginPropertyValue = "-1";

    public HistoryPeriodSelectedBorderThicknessProperty()
        : base(PluginPropertyID, PluginPropertyType.ConfigurationItem, DefaultPluginPropertyValue) {}
  }
}
