/*
 * Declares a colour plugin property of the match document, identified by a fixed GUID, with "-1"
 * passed as its default value string.
 */
namespace LanriNia.Communicator.Match {
    using LanriNia.Communicator.PluginBase;

    class MatchSelectedBackGroundColorPluginProperty : PluginPropertyClass<MatchDocument> {
        public const string PluginPropertyID = "{E2968983-E6E1-4748-9A74-3BEE91E6F784}";
        
        public MatchSelectedBackGroundColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Color, "-1") {
        }
    }
}
