using VSCommunicatorLib;
using Xunit;

namespace Tests.Sound
{
    public partial class SoundTests
    {
        private const string SetMasterVolumeId = "{069E39C4-DCF5-4c50-8A0A-F79B0822DFD1}";
        private const string DisplayVolumeButtonTypeId = "{AD16AB2C-E74B-4149-B72D-80A44BFCB82B}";

        private string SetMasterVolume(DisplayButton volume, string type, string property = null, string value = null)
        {
            _dialog.ClearExecuteScript();
            _dialog.AddCommand(SetMasterVolumeId);
            _dialog.AddCommandProperty("VolumeChangeType", type);
            if (property != null) _dialog.AddCommandProperty(property, value);
            _dialog.ExcecuteScript();
            _dialog.UpdateButtonType(DisplayVolumeButtonTypeId, volume.ID);
            return volume.TextObject.Text;
        }

        // Without the Windows mixer, "Set master volume" acts on the output device; the master volume button shows it.
        [Fact]
        public void SetMasterVolumeSetsDecreasesAndMutesTheOutputDevice()
        {
            DisplayButton volume = AddButton(1, DisplayVolumeButtonTypeId);

            Assert.Equal("40%", SetMasterVolume(volume, "2", "FixedVolume", "40"));
            Assert.Equal("25%", SetMasterVolume(volume, "1", "DecreaseVolumeChange", "15"));
            Assert.Equal("Muted", SetMasterVolume(volume, "3"));
            // Setting a level makes the device audible again.
            Assert.Equal("35%", SetMasterVolume(volume, "0", "IncreaseVolumeChange", "10"));
        }
    }
}
