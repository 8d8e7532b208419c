using System;
using System.IO;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Sound
{
    public class MasterVolumeTests
    {
        private const string SetMasterVolumeId = "{069E39C4-DCF5-4c50-8A0A-F79B0822DFD1}";
        private const string DisplayVolumeButtonTypeId = "{AD16AB2C-E74B-4149-B72D-80A44BFCB82B}";

        private readonly DisplayDocument _document = new DisplayDocument();
        private readonly ScriptDialog _dialog = new ScriptDialog();
        private readonly DisplayButton _volume = new DisplayButton { ID = 1 };

        private string Run(string type, string property = null, string value = null)
        {
            _dialog.ClearExecuteScript();
            _dialog.AddCommand(SetMasterVolumeId);
            _dialog.AddCommandProperty("VolumeChangeType", type);
            if (property != null) _dialog.AddCommandProperty(property, value);
            _dialog.ExcecuteScript();
            _dialog.UpdateButtonType(DisplayVolumeButtonTypeId, 1);
            return _volume.TextObject.Text;
        }

        // Without the Windows mixer, "Set master volume" acts on the output device; the master volume button shows it.
        [Fact]
        public void SetMasterVolumeSetsDecreasesAndMutesTheOutputDevice()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.Sound." + Guid.NewGuid().ToString("N"));
            foreach (UserFolder userFolder in Enum.GetValues(typeof(UserFolder)))
            {
                _document.Application.ActiveUser.SetFolder(userFolder, Path.Combine(folder, userFolder.ToString()));
            }
            _document.Application.ActiveUser.UserInformation.Name = "Test";
            _document.Display.Pages.Add("Page 1");
            _volume.ButtonType.ButtonTypeID = DisplayVolumeButtonTypeId;
            _document.Display.ActivePage.DisplayObjects.Add(_volume);
            PluginFinder.DeleteAvailablePluginsCache();
            _dialog.Initialize(folder, folder);
            _dialog.SetSettingsFolder(folder);
            _dialog.SetDisplayDocument(_document);
            _dialog.UserLoggedIn("Test", _document);

            Assert.Equal("40%", Run("2", "FixedVolume", "40"));
            Assert.Equal("25%", Run("1", "DecreaseVolumeChange", "15"));
            Assert.Equal("Muted", Run("3"));
            // Setting a level makes the device audible again.
            Assert.Equal("35%", Run("0", "IncreaseVolumeChange", "10"));
        }
    }
}
