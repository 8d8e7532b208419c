/*
 * Declares an integer plugin property of the match document under a fixed GUID, with "-1" passed
 * as its default value string.
 */
namespace LanriNia.Communicator.Match {
    using LanriNia.Communicator.PluginBase;

    class MatchSelectedBorderThicnessPluginProperty : PluginPropertyClass<MatchDocument> {
        public const string PluginPropertyID = "{586F794B-44BF-438e-AABC-68A74BFFFAE8}";
        
        public MatchSelectedBorderThicnessPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Integer, "-1") {
        }
    }
}
