/*
 * Declares an integer-typed plugin property on IRDocument, keyed by a distinct GUID string, whose
 * initial value is the dialog's not-set marker.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;


namespace LanriNia.Communicator.IRPlugin.PluginProperties
{
    internal class DisabledTextColorPluginProperty : PluginPropertyClass<IRDocument>
    {
        public const string PluginPropertyID = "{9B018C90-7484-434A-90F0-02DCDC4A9ECA}";
        /// <summary>
        /// Static, writable and computed once from red 128, green 128, blue 255 through
        /// FastColorTranslator.ToWin32.
        /// </summary>
        public static int DefaultBackgroundColor = FastColorTranslator.ToWin32(128, 128, 255);

        /// <summary>
        /// The base receives the ID, the Int type and PROPERTY_NOT_SET, so DefaultBackgroundColor
        /// is not the initial value.
        /// </summary>
        public DisabledTextColorPluginProperty() :
            base(PluginPropertyID, PluginPropertyType.Int, IRPluginPropertiesDialog.PROPERTY_NOT_SET)
        {

        }
    }
}
