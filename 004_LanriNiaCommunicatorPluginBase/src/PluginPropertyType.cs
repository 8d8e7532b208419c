namespace LanriNia.Communicator.PluginBase
{
    public enum PluginPropertyType
    {
        /// <summary>
        /// Numbering starts at 1, so default value 0 names no member.
        /// </summary>
        Int = 1,
        String,
        Bool,
        Color,
        PageRef,
        PictureRef
    }
}
