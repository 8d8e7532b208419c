/*
 * Declares a color-type plugin property for the selected contact's background. Its default is
 * CornflowerBlue converted by FastColorTranslator.ToWin32 and turned into a string once, when the
 * class loads.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.ContactsPlugin
{
    class ContactSelectedBGColor : PluginPropertyClass<ContactsDocument>
    {
        public const string PluginPropertyID = "{6EE09A0B-3707-44D9-8592-B8FE1C50D584}";

        private static readonly string _defaultColor = FastColorTranslator.ToWin32(System.Drawing.Color.CornflowerBlue).ToString();

        public ContactSelectedBGColor()
            : base(PluginPropertyID, PluginPropertyType.Color, _defaultColor)
        { }
    }
}
