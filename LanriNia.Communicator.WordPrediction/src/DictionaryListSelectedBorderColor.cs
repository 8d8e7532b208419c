/*
 * Registers a color property of the word prediction plugin under a fixed ID, with red as its
 * default.
 */
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.WordPrediction
{
    internal class DictionaryListSelectedBorderColor : PluginPropertyClass<WordPredictionPlugin>
    {
        public const string PluginPropertyID = "{CDD0B36C-364A-48ce-AF09-209469B43365}";
        /// <summary>
        /// Red is computed once as a Win32 color number in text form, because the base constructor
        /// takes its default as a string.
        /// </summary>
        private static readonly string _defaultColor = FastColorTranslator.ToWin32(Color.Red).ToString();

        public DictionaryListSelectedBorderColor() 
            : base(PluginPropertyID, PluginPropertyType.Color, _defaultColor) 
        { 
        }
    }
}
