/*
 * Registers a button-only settings command that opens the application's contacts configuration
 * dialog when run, and ignores the property list passed to Execute.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CoreSettings.Properties;
using VSCommunicatorLib;
using System.Collections.Generic;

namespace LanriNia.Communicator.CoreSettings
{
    class ContactsCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{F07A6740-A51A-4bd7-AB6E-B90B36042AC3}";
        public ContactsCommand()
            : base(CommandID, Resources.MyContactsName,
                Resources.MyContactsDescription, Resources.MainGroup,
                Resources.SubSettings)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Needs Document, and its DisplayDocument, to be set before Execute runs, since both
            // are dereferenced without a check.
            Document.DisplayDocument.Application.Dialogs.ConfigureContacts();
        }
    }
}
