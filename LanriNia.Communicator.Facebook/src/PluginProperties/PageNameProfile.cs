/*
 * Declares a string-typed FacebookDocument plugin property labelled "User Profile", keyed by the
 * GUID string held in the public constant.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.PluginProperties
{
    internal class PageNameProfile : PluginPropertyClass<FacebookDocument>
    {
        public PageNameProfile() : base
        (
            PluginPropertyId,
            PluginPropertyType.String,
            "User Profile"
        )
        { }

        public const string PluginPropertyId = "{54EECEFC-5031-4c10-92BA-585C2966870A}";
    }
}
