/*
 * Declares the card-back text colour as a Color plugin property of the match document. Its default
 * is black, stored as the decimal text of its Win32 colour integer.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;
using System.Drawing;

namespace LanriNia.Communicator.Match
{
    class MatchCardBackFrontColorPluginProperty : PluginPropertyClass<MatchDocument>
    {
        public const string PluginPropertyID = "{FBAEF28B-9440-4cba-B8D2-B6BE3521B2BB}";

        private static readonly string _defaultColor = FastColorTranslator.ToWin32(Color.Black).ToString();

        public MatchCardBackFrontColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Color, _defaultColor)
        {
        }
    }
}
