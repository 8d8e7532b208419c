/*
 * Puts the document into existing-contact edit mode and then starts modifying the current contact.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.ContactsPlugin.Properties;

namespace LanriNia.Communicator.ContactsPlugin
{
    class ModifyContactCommand : PluginCommandClass<ContactsDocument>
    {
        internal const string CommandID = "{78FF8895-33A0-4777-AAF6-427D36CF8377}";

        internal ModifyContactCommand()
            : base(
            CommandID,
            Resources.ModifyContactCommandName,
            Resources.ModifyContactCommandDescription,
            Resources.GroupName,
            Resources.EditContactSubgroupName)
        { }

        public override void Execute(List<IProperty> properties)
        {
            // The state is set before ModifyContact so it is already in place when that call runs.
            // It is also the state the plugin checks before accepting a chosen picture path.
            Document.EditContactState = ContactsDocument.EditContactStateEnum.EDIT_EXISTING_CONTACT;
            Document.ModifyContact();
        }
    }
}
