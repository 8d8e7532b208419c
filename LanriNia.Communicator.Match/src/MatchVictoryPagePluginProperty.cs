/*
 * Declares an open-file plugin property of the match document under its own fixed GUID, with an
 * empty default value.
 */
namespace LanriNia.Communicator.Match {
    using LanriNia.Communicator.PluginBase;

    class MatchVictoryPagePluginProperty : PluginPropertyClass<MatchDocument> {
        public const string PluginPropertyID = "{E49F341F-D5C2-4ae5-ABCD-67B0F447983C}";
        
        public MatchVictoryPagePluginProperty()
            : base(PluginPropertyID, PluginPropertyType.OpenFile, "") {
        }
    }
}
