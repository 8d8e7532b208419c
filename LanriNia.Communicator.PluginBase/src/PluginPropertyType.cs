/*
 * Kinds of plugin property values. The first eight are numbered 1 to 8, and every later member is
 * an alias that shares one of those values.
 */
namespace LanriNia.Communicator.PluginBase
{
    public enum PluginPropertyType
    {
        /// <summary>
        /// Starting at 1 leaves 0 without any named kind.
        /// </summary>
        Int = 1,
        String,
        Bool,
        Color,
        PageRef,
        PictureRef,
        Selection,
        Range,
        // The same kinds under the names other plug-ins give them.
        Integer = Int,
        ShortString = String,
        QUERY_TEXTVALUE = String,
        Picture = PictureRef,
        QUERY_PICTURE = PictureRef,
        CheckboxOnOff = Bool,
        ptCheckbox = Bool,
        ptColor = Color,
        ColorPicker = Color,
        GoToPage = PageRef,
        Page = PageRef,
        /// <summary>
        /// Document and OpenFile share PageRef's value, so parsing or ToString cannot tell these
        /// names apart.
        /// </summary>
        Document = PageRef,
        OpenFile = PageRef,
        FileName = PictureRef,
        SingleLineText = String,
        Boolean = Bool,
        COLOR = Color,
        ConfigurationItem = String
    }
}
