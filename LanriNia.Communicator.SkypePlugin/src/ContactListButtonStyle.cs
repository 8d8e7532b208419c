using LanriNia.Communicator.SkypePlugin.PluginProperties;

namespace LanriNia.Communicator.SkypePlugin
{
    /// <summary>
    /// The plug-in properties that hold the style of a selected contact list row.
    /// </summary>
    public static class ContactListButtonStyle
    {
        public const string BackgroundId = ContactListSelectedBgColorProperty.PluginPropertyID;
        public const string ColorId = ContactListSelectedBorderColorProperty.PluginPropertyID;
        public const string BorderThicknessId = ContactListSelectedBorderThicknessProperty.PluginPropertyID;
    }
}
