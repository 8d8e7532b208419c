/*
 * Declares an open-file plugin property of the match document, identified by a fixed GUID and
 * given an empty default value.
 */
namespace LanriNia.Communicator.Match {
    using LanriNia.Communicator.PluginBase;

    class MatchPopUpVictoryPagePluginProperty : PluginPropertyClass<MatchDocument> {
        public const string PluginPropertyID = "{CB5C266B-707C-40ed-9E38-EF0F28194CC0}";
        
        public MatchPopUpVictoryPagePluginProperty()
            : base(PluginPropertyID, PluginPropertyType.OpenFile, "") {
        }
    }
}
