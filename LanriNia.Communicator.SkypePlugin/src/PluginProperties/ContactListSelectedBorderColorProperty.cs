/*
 * Declares the configuration item for the border color of the selected contact-list entry,
 * registered under a fixed id with a red default.
 */
using System.Diagnostics.CodeAnalysis;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.SkypePlugin.PluginProperties
{
  [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
  public class ContactListSelectedBorderColorProperty : PluginPropertyClass<SkypeDocument>
  {
    public const string PluginPropertyID = "{50702DB6-836C-4A4A-95CE-8C3F492D3DD7}";
    /// <summary>
    /// Red converted to its Win32 numeric form and kept as text, computed once for the type and
    /// shared by every instance.
    /// </summary>
    private static string _defaultColor = FastColorTranslator.ToWin32(System.Drawing.Color.Red).ToString();

    public ContactListSelectedBorderColorProperty()
        : base(PluginPropertyID, PluginPropertyType.ConfigurationItem, _defaultColor) { }
  }
}
