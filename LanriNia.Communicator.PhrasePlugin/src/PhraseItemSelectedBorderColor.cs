/*
 * Registers the color plugin property for the border of a selected phrase button. Its default is
 * red converted with FastColorTranslator.ToWin32 and kept as a string, computed once for the type.
 * PhraseButtonType parses it as an integer.
 */
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.PhrasePlugin
{
    class PhraseItemSelectedBorderColor : PluginPropertyClass<PhrasePlugin>
    {
        public const string PluginPropertyID = "{712A45E1-A3B0-4286-99D3-9D1CFA177FCB}";

        private static readonly string _defaultColor = FastColorTranslator.ToWin32(Color.Red).ToString();

        public PhraseItemSelectedBorderColor()
            : base(PluginPropertyID, PluginPropertyType.Color, _defaultColor)
        {

        }
    }
}
