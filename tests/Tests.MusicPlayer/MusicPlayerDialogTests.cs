using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.MusicPlayer
{
    // The music player's settings dialog (the host's configure), its properties dialog (whose border
    // thickness list is read from the .resx) and the volume command's dialog open with their texts.
    public class MusicPlayerDialogTests
    {
        [Fact]
        public void SettingsPropertiesAndVolumeDialogsOpenWithTheirTexts()
        {
            IPlugin plugin = new LanriNia.Communicator.MusicPlayerPlugin.MusicPlayerPlugin();
            plugin.SetDisplayDocument(new DisplayDocument());

            Assert.Equal(plugin.ConfigureText, ShownDialog.Configure(plugin).Title);
            Assert.Empty(ShownDialog.PluginProperties(plugin).Blank);
            IPluginCommand volume = plugin.GetCommandByID("{56997673-1494-4689-B5D8-86098EEBD12C}");
            ShownDialog volumeDialog = ShownDialog.CommandProperties(volume);
            Assert.Equal(volume.Name, volumeDialog.Title);
            Assert.Empty(volumeDialog.Blank);
        }
    }
}
