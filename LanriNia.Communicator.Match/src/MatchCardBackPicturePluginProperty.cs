/*
 * Declares the card-back picture as a FileName plugin property of the match document, with an
 * empty string as its default value.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Match
{
    class MatchCardBackPicturePluginProperty : PluginPropertyClass<MatchDocument>
    {
        public const string PluginPropertyID = "{20BD08D1-3541-41d4-9A05-DBA281CABEDD}";
        public MatchCardBackPicturePluginProperty()
            : base(PluginPropertyID, PluginPropertyType.FileName, "")
        {
        }
    }
}
