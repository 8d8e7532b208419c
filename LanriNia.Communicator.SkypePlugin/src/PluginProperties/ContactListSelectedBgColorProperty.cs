/*
 * Declares the configuration item for the background color of the selected contact-list entry,
 * registered under a fixed id with a transparent default.
 */
using System.Diagnostics.CodeAnalysis;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.SkypePlugin.PluginProperties
{
  [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
  public class ContactListSelectedBgColorProperty : PluginPropertyClass<SkypeDocument>
  {
    public const string PluginPropertyID = "{55E4BA53-1491-4E9F-99D6-F50BFE1A3F18}";
    /// <summary>
    /// The color converted to its Win32 numeric form and kept as text, computed once for the type
    /// and given to every instance.
    /// </summary>
    private static string DefaultBackground = FastColorTranslator.ToWin32(System.Drawing.Color.Transparent).ToString();

    public ContactListSelectedBgColorProperty()
        : base(PluginPropertyID, PluginPropertyType.ConfigurationItem, DefaultBackground) { }
  }
}
