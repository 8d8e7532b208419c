/*
 * Declares the card-back font name as a single-line text plugin property of the match document,
 * with the default text Arial.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.Match
{
    class MatchCardBackFontPluginProperty : PluginPropertyClass<MatchDocument>
    {
        public const string PluginPropertyID = "{3B42DEDC-276F-4261-A15E-9285BFEBEBC6}";

        public MatchCardBackFontPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.SingleLineText, "Arial")
        {
        }
    }
}
