/*
 * Declares an integer-typed plugin property on IRDocument, keyed by a fixed GUID string, that
 * starts unset rather than holding the default colour given below.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;


namespace LanriNia.Communicator.IRPlugin.PluginProperties
{
    internal class DisabledBackgroundColorPluginProperty : PluginPropertyClass<IRDocument>
    {
        public const string PluginPropertyID = "{9E32458C-F3C9-4CD8-B5D0-2E7F1225BFD7}";
        /// <summary>
        /// Static and writable, so any assignment changes the value every reader sees; computed
        /// once from red 128, green 128, blue 255 through FastColorTranslator.ToWin32.
        /// </summary>
        public static int DefaultBackgroundColor = FastColorTranslator.ToWin32(128, 128, 255);

        public DisabledBackgroundColorPluginProperty() :
            base(PluginPropertyID, PluginPropertyType.Int, IRPluginPropertiesDialog.PROPERTY_NOT_SET)
        {

        }
    }
}
