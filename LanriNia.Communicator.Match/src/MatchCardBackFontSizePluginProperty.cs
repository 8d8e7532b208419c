/*
 * Declares the card-back font size as an Integer plugin property of the match document, with its
 * default stored as the text "16".
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Match
{
    class MatchCardBackFontSizePluginProperty : PluginPropertyClass<MatchDocument>
    {
        public const string PluginPropertyID = "{25118CF8-87A4-4a43-A514-64DC48531ACB}";
        public MatchCardBackFontSizePluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Integer, "16")
        {
        }
    }
}
