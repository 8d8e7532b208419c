/*
 * Registers a color-typed plugin property whose default is white, stored as the decimal text of
 * its 32-bit ARGB value, alpha byte included.
 */
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.WebCamPlugin.PluginProperties
{
    class WebCamSelectedBackgroundColor : PluginPropertyClass<WebCamPlugin>
    {
        public const string PluginPropertyID = "{8DAF619A-1F53-4b17-A76C-86E45FAB48CF}";

        public WebCamSelectedBackgroundColor()
             : base(PluginPropertyID, PluginPropertyType.Color, Color.White.ToArgb().ToString())
        {
        }
    }
}
