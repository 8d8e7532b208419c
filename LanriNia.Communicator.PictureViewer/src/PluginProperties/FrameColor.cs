/*
 * Declares the Color-typed page property for the frame color. Its default is gray, converted with
 * FastColorTranslator.ToWin32 and stored as a string.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;
using LanriNia.Communicator.PictureViewer.Properties;
using System.Drawing;

namespace LanriNia.Communicator.PictureViewer.PluginProperties
{
    public class FrameColor : PluginPropertyClass<PictureViewerDocument>
    {
        public const string PluginPropertyID = "{B647CCFD-A88E-4c0e-8841-3243B04FBDF6}";
        public FrameColor() 
            : base(PluginPropertyID, 
            PluginPropertyType.Color, 
            FastColorTranslator.ToWin32(Color.Gray).ToString())
        { }
    }
}
