/*
 * Command that puts the contacts document into new-contact editing and asks it to add a contact;
 * the properties passed in are not used.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.ContactsPlugin.Properties;

using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ContactsPlugin
{
    class AddNewContactCommand : PluginCommandClass<ContactsDocument>
    {
        internal const string CommandID = "{27E19C31-F4F5-450D-8F12-412E31D723DD}";
        internal AddNewContactCommand()
            : base(CommandID, Resources.AddNewContactCommandName, Resources.AddNewContactCommandDescription, Resources.GroupName, Resources.EditContactSubgroupName)
        {

        }


        public override void Execute(List<IProperty> properties)
        {
            // The state is set before AddNewContact, so the document is already in new-contact
            // mode when the add runs.
            Document.EditContactState = ContactsDocument.EditContactStateEnum.EDIT_NEW_CONTACT;
            Document.AddNewContact();
        }
    }
}
