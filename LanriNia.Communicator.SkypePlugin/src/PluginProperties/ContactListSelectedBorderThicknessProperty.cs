/*
 * Declares the configuration item for the border thickness of the selected contact-list entry,
 * registered under a fixed id.
 */
using System.Diagnostics.CodeAnalysis;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.SkypePlugin.PluginProperties
{
  [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
  public class ContactListSelectedBorderThicknessProperty : PluginPropertyClass<SkypeDocument>
  {
    public const string PluginPropertyID = "{1D3E394D-51BA-4B88-B0AB-AC3D47F4848B}";
    /// <summary>
    /// The default is kept as the text "-1" and handed unchanged to the base constructor.
    /// </summary>
    private const string DefaultPluginPropertyValue = "-1";

    public ContactListSelectedBorderThicknessProperty()
        : base(PluginPropertyID, PluginPropertyType.ConfigurationItem, DefaultPluginPropertyValue) {}
  }
}
