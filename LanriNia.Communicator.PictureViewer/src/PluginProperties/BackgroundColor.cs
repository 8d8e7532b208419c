/*
 * Declares the Color-typed page property for the background color. Its default is gray, converted
 * with FastColorTranslator.ToWin32 and stored as a string.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;
using System.Drawing;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.PluginProperties
{
    public class BackgroundColor : PluginPropertyClass<PictureViewerDocument>
    {
        public const string PluginPropertyID = "{60FD097A-F333-4cef-949E-9B8FDEEA4D5F}";
        public BackgroundColor()
            : base(PluginPropertyID, 
            PluginPropertyType.Color, 
            FastColorTranslator.ToWin32(Color.Gray).ToString())
        { }
    }
}
