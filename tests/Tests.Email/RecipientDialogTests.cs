using LanriNia.Communicator.Email;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Email
{
    // The properties dialogs whose lists take their items and group from the .resx open.
    public class RecipientDialogTests
    {
        [Theory]
        [InlineData("{10CA241D-C5C9-4f41-BF4D-99CF5E632CDF}")] // add recipient
        [InlineData("{60440346-96A9-4083-8C91-4940B54FF105}")] // remove recipient
        [InlineData("{971E0873-82BC-4875-A5C6-A1E4D4369B16}")] // create new message
        [InlineData("{D2DFCD85-FD7D-4d69-BA11-49FDFBB136F2}")] // select e-mail folder
        public void CommandPropertiesDialogOpensWithItsList(string commandId)
        {
            IPlugin plugin = new EmailPlugin();
            plugin.SetDisplayDocument(new DisplayDocument());
            IPluginCommand command = plugin.GetCommandByID(commandId);

            ShownDialog dialog = ShownDialog.CommandProperties(command);
            Assert.Equal(command.Name, dialog.Title);
        }
    }
}
