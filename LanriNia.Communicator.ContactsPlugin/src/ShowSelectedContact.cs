/*
 * Declares the on/off checkbox property for showing the selected contact, switched on by default
 * through the string true.ToString().
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ContactsPlugin
{
    class ShowSelectedContact : PluginPropertyClass<ContactsDocument>
    {
        public const string PluginPropertyID = "{6246C7BC-036E-4732-ABD1-CA2977BE9FBE}";

        public ShowSelectedContact()
            : base(PluginPropertyID, PluginPropertyType.CheckboxOnOff, true.ToString())
        { }
    }
}
