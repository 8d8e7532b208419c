/*
 * Declares the card-back text as a single-line text plugin property of the match document, with an
 * empty string as its default.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Match
{
    class MatchCardBackTextPluginProperty : PluginPropertyClass<MatchDocument>
    {
        public const string PluginPropertyID = "{032D36B0-E24F-459f-8135-EC410E6EB47E}";
        public MatchCardBackTextPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.SingleLineText, "")
        {
        }
    }
}
