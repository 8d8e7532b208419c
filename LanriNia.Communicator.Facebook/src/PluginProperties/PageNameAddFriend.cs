/*
 * Declares a string-typed plugin property of FacebookDocument labelled "Add Friend", keyed by a
 * fixed GUID string that other code can read through the public constant.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.PluginProperties
{
    internal class PageNameAddFriend : PluginPropertyClass<FacebookDocument>
    {
        public PageNameAddFriend() : base
        (
            PluginPropertyId,
            PluginPropertyType.String,
            "Add Friend" //add a friend to your facebook account
        )
        { }

        public const string PluginPropertyId = "{56DDED02-AC22-47c4-BCFC-41342449C5FC}";
    }
}
