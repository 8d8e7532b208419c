/*
 * Declares the card-back background colour as a Color plugin property of the match document. Its
 * default is light gray, converted to a Win32 colour integer and stored as that integer's decimal
 * text.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;
using System.Drawing;


namespace LanriNia.Communicator.Match
{
    class MatchCardBackBackgroundColorPluginProperty : PluginPropertyClass<MatchDocument>
    {
        public const string PluginPropertyID = "{3469B41D-0680-4496-AC8B-E66D0F0DD137}";

        private static readonly string _defaultColor = FastColorTranslator.ToWin32(Color.LightGray).ToString();

        public MatchCardBackBackgroundColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Color, _defaultColor)
        {
        }
    }
}
