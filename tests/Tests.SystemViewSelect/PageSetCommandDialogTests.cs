using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SystemViewSelect;
using VSCommunicatorLib;
using Xunit;

namespace Tests.SystemViewSelect
{
    // The properties dialogs of the page set commands open (their .resx is found) and show their texts.
    public class PageSetCommandDialogTests
    {
        [Theory]
        [InlineData("{3685E099-8F53-4b5e-897E-9A98E9998685}")] // select page set
        [InlineData("{17E70CFD-120A-4523-A1BC-D74BF2DCA11F}")] // set selected page set list
        [InlineData("{1F7F2712-4914-4c52-AEFB-8BD980525001}")] // selected page sets count
        [InlineData("{3E778E17-39BD-4932-AD10-936A6D0F18A4}")] // open selected paper-based page set
        public void CommandPropertiesDialogOpensWithItsTexts(string commandId)
        {
            IPlugin plugin = new SystemViewSelectPlugin();
            plugin.SetDisplayDocument(new DisplayDocument());
            IPluginCommand command = plugin.GetCommandByID(commandId);

            ShownDialog dialog = ShownDialog.CommandProperties(command);
            Assert.Equal(command.Name, dialog.Title);
            Assert.Empty(dialog.Blank);
        }
    }
}
