/*
 * Declares the Color-typed page property for the text color. Its default is black, converted with
 * FastColorTranslator.ToWin32 and stored as a string.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;
using System.Drawing;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.PluginProperties
{
    public class TextColor : PluginPropertyClass<PictureViewerDocument>
    {
        public const string PluginPropertyID = "{A7190271-C366-467d-A7F6-8ADC276A447E}";
        public TextColor() 
            : base(PluginPropertyID, 
            PluginPropertyType.Color, 
            FastColorTranslator.ToWin32(Color.Black).ToString())
        { }
    }
}
