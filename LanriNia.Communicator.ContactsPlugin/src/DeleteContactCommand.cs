/*
 * Deletes the document's current contact when run. The property list passed to Execute is not
 * used, so the result depends only on which contact the document currently holds.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.ContactsPlugin.Properties;

namespace LanriNia.Communicator.ContactsPlugin
{
    class DeleteContactCommand : PluginCommandClass<ContactsDocument>
    {
        private const string CommandID = "{DC42BD6E-F175-4BD6-8AA6-0ECA39E7475C}";
        public DeleteContactCommand()
            : base(
            CommandID,
            Resources.DeleteContactCommandName,
            Resources.DeleteContactCommandDescription,
            Resources.GroupName,
            Resources.EditContactSubgroupName)
        { }
        public override void Execute(List<IProperty> properties)
        {
            Document.DeleteCurrentContact();
        }
    }
}
