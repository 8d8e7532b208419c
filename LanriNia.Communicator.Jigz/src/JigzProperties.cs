/*
 * Defines the two colour properties of the puzzle, each with a fixed ID and a default held as a
 * Win32 colour integer in string form. The background default is Wheat, which paints the empty
 * square, and the foreground default is Tan, which paints the pieces.
 */
using LanriNia.Communicator.PluginBase;
using System.Drawing;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.Jigz
{
    internal class PropertyBackgoundColor : PluginPropertyClass<JigzGame>
    {
        public const string PluginPropertyID = "{1F308DD4-A7C5-4dec-B305-620AE7320631}";
        private static readonly string _defaultColor = FastColorTranslator.ToWin32(Color.Wheat).ToString();

        public PropertyBackgoundColor() : 
            base(PropertyBackgoundColor.PluginPropertyID, PluginPropertyType.COLOR, _defaultColor)
        {            
        }
    }

    internal class PropertyForegoundColor : PluginPropertyClass<JigzGame>
    {
        public const string PluginPropertyID = "{8192DF88-34AB-46df-ACB2-C2DA08556E28}";
        private static readonly string _defaultColor = FastColorTranslator.ToWin32(Color.Tan).ToString();

        public PropertyForegoundColor() :
            base(PropertyForegoundColor.PluginPropertyID, PluginPropertyType.COLOR, _defaultColor)
        {
        }
    }
}
