/*
 * Declares the music player document's plugin properties, each class pairing a fixed ID string
 * with a value type (Integer or Color) and a default value text handed to the base constructor.
 * Most defaults are the literal text "-1", while the two selected-border colors default to red
 * converted by FastColorTranslator.ToWin32 and turned into a string. Other code reads these
 * definitions through the public PluginPropertyID constants.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    // The plugin properties used by you must be defined here

    class PropertyMusicLibraryDefaultMode : PluginPropertyClass<MusicPlayerDocument>
    {
        /// <summary>
        /// Public const, so callers can refer to this property by the same ID string the
        /// constructor passes to the base class.
        /// </summary>
        public const string PluginPropertyID = "{C0749044-E4FF-4795-B449-8F5E0087DE5A}";

        /// <summary>
        /// Integer property whose default text is "-1".
        /// </summary>
        public PropertyMusicLibraryDefaultMode()
            : base(PropertyMusicLibraryDefaultMode.PluginPropertyID, PluginPropertyType.Integer, "-1")
        { }
    }

    /// <summary>
    /// Color property, but its default is the text "-1" rather than a converted color.
    /// </summary>
    class PropertyPlayListSelectedBGColor : PluginPropertyClass<MusicPlayerDocument>
    {
        public const string PluginPropertyID = "{0D7D9025-52EF-4c9b-B1EE-59D93B28D49E}";

        public PropertyPlayListSelectedBGColor()
            : base(PropertyPlayListSelectedBGColor.PluginPropertyID, PluginPropertyType.Color, "-1")
        { }
    }

    class PropertyMLibrarySelectedBGColor : PluginPropertyClass<MusicPlayerDocument>
    {
        public const string PluginPropertyID = "{EBFDC9D2-FA31-4465-AE70-2E356617ADAB}";

        public PropertyMLibrarySelectedBGColor()
            : base(PropertyMLibrarySelectedBGColor.PluginPropertyID, PluginPropertyType.Color, "-1")
        { }
    }

    /// <summary>
    /// Unlike the background colors above, this border color has a real color as its default.
    /// </summary>
    class PropertyPlayListSelectedBorderColor : PluginPropertyClass<MusicPlayerDocument>
    {
        public const string PluginPropertyID = "{F34F2E28-8115-48fd-9356-4CE2956C6427}";
        /// <summary>
        /// Static readonly, so the conversion runs once per type and every instance passes the same
        /// default text.
        /// </summary>
        readonly static string _defaultColor = FastColorTranslator.ToWin32(System.Drawing.Color.Red).ToString();

        public PropertyPlayListSelectedBorderColor()
            : base(PropertyPlayListSelectedBorderColor.PluginPropertyID, PluginPropertyType.Color, _defaultColor)
        { }
    }

    class PropertyMLibrarySelectedBorderColor : PluginPropertyClass<MusicPlayerDocument>
    {
        public const string PluginPropertyID = "{AB760305-5D35-4c5e-BFFA-7C2CAB298436}";
        /// <summary>
        /// Same red default as the play list border, also computed once per type when the class is
        /// first used.
        /// </summary>
        static string _defaultColor = FastColorTranslator.ToWin32(System.Drawing.Color.Red).ToString();

        public PropertyMLibrarySelectedBorderColor()
            : base(PropertyMLibrarySelectedBorderColor.PluginPropertyID, PluginPropertyType.Color, _defaultColor)
        { }
    }

    /// <summary>
    /// Integer property with the text "-1" as default, like the library default mode.
    /// </summary>
    class PropertySelectedBorderThicness : PluginPropertyClass<MusicPlayerDocument>
    {
        public const string PluginPropertyID = "{4C89AF09-02C2-4e17-BC9E-CDAB7CFD2256}";

        public PropertySelectedBorderThicness()
            : base(PropertySelectedBorderThicness.PluginPropertyID, PluginPropertyType.Integer, "-1")
        { }
    }
}
