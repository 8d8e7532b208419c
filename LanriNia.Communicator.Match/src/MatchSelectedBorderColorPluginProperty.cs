/*
 * Declares a colour plugin property of the match document under its own fixed GUID, with "-1"
 * passed as its default value string.
 */
namespace LanriNia.Communicator.Match {
    using LanriNia.Communicator.PluginBase;

    class MatchSelectedBorderColorPluginProperty : PluginPropertyClass<MatchDocument> {
        public const string PluginPropertyID = "{45E23EAA-3539-41b5-8265-4189291ABB0E}";
        
        public MatchSelectedBorderColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Color, "-1") {
        }
    }
}
