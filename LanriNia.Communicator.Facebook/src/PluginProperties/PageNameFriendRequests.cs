/*
 * Declares a string-typed FacebookDocument plugin property labelled "Friend Requests", whose GUID
 * key is public as a constant so callers can look it up.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.PluginProperties
{
    internal class PageNameFriendRequests : PluginPropertyClass<FacebookDocument>
    {
        public PageNameFriendRequests() : base
        (
            PluginPropertyId,
            PluginPropertyType.String,
            "Friend Requests"
        )
        { }

        public const string PluginPropertyId = "{8E3E8E16-665D-4f70-B6F5-B48768624587}";
    }
}
