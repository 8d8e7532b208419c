/*
 * Registers a color property of the word prediction plugin under a fixed ID, with the string "-1"
 * as its default.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.WordPrediction
{
	internal class DictionaryListSelectedBackgroundColor : PluginPropertyClass<WordPredictionPlugin>
	{
        public const string PluginPropertyID = "{84AAF239-F161-4b17-9B6F-6484835945F3}";

        public DictionaryListSelectedBackgroundColor( ) : base(PluginPropertyID, PluginPropertyType.Color, "-1") { }
	}
}
