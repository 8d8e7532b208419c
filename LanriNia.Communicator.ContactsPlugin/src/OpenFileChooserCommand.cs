/*
 * Command that starts the contacts document's file chooser; the properties passed in are not used.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.ContactsPlugin.Properties;

using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ContactsPlugin
{
    class OpenFileChooserCommand : PluginCommandClass<ContactsDocument>
    {
        internal const string CommandID = "{726BE4CF-B918-469B-8FFA-ACF802CBFFE4}";
        internal OpenFileChooserCommand()
            : base(CommandID, Resources.OpenFileChooserCommandName, Resources.OpenFileChooserCommandDescription, Resources.GroupName, Resources.EditContactSubgroupName)
        {

        }


        public override void Execute(List<IProperty> properties)
        {
            // The chooser is held by the document rather than by this command, and it is started
            // again on every execution.
            Document.FileChooserManager.Start();
        }
    }
}
