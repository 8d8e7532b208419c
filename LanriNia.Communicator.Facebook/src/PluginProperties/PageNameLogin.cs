/*
 * Declares a string-typed FacebookDocument plugin property labelled "Login", keyed by the GUID
 * string held in the public constant.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.PluginProperties
{
    internal class PageNameLogin : PluginPropertyClass<FacebookDocument>
    {
        public PageNameLogin() : base
        (
            PluginPropertyId,
            PluginPropertyType.String,
            "Login"
        )
        { }

        public const string PluginPropertyId = "{F87142DD-42A7-4251-BFA9-E94971FD6229}";
    }
}
