/*
 * Registers a color-typed plugin property that defaults to red, stored as the decimal text of the
 * Win32 color value from FastColorTranslator rather than the ARGB form.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;
using System.Drawing;

namespace LanriNia.Communicator.WebCamPlugin.PluginProperties
{
    class WebCamSelectedBorderColor : PluginPropertyClass<WebCamPlugin>
    {
        public const string PluginPropertyID = "{9E70258A-F01D-43c7-8AF2-6FC7056BCD54}";

        /// <summary>
        /// Computed once when the type loads and shared by every instance.
        /// </summary>
        static readonly string DefaultColor = FastColorTranslator.ToWin32(Color.Red).ToString();

        public WebCamSelectedBorderColor()
             : base(PluginPropertyID, PluginPropertyType.Color, DefaultColor)
        {
        }
    }
}
