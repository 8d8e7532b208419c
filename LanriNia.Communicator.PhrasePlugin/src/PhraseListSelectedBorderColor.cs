/*
 * Registers the color plugin property for the border of a selected phrase list button. Its default
 * is red converted by FastColorTranslator.ToWin32, stored as a string and built once in a static
 * field.
 */
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.PhrasePlugin
{
    class PhraseListSelectedBorderColor : PluginPropertyClass<PhrasePlugin>
    {
        public const string PluginPropertyID = "{A0612680-020A-42ed-8D42-940F1AD5DD73}";

        private static readonly string _defaultColor = FastColorTranslator.ToWin32(Color.Red).ToString();

        public PhraseListSelectedBorderColor()
            : base(PluginPropertyID, PluginPropertyType.Color, _defaultColor)
        {

        }
    }
}
