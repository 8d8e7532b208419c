/*
 * Declares a string-typed FacebookDocument plugin property labelled "Remove Friend", whose GUID
 * key is public as a constant for lookups elsewhere.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.PluginProperties
{
    internal class PageNameRemoveFriend : PluginPropertyClass<FacebookDocument>
    {
        public PageNameRemoveFriend() : base
        (
            PluginPropertyId,
            PluginPropertyType.String,
            "Remove Friend"
        )
        { }

        public const string PluginPropertyId = "{69AF0CA4-5F83-4f85-BF18-2A1C485DA28E}";
    }
}
