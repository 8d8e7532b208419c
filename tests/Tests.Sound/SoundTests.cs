using System;
using System.IO;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Sound
{
    public partial class SoundTests
    {
        private const string SetVoiceId = "{84AF0F59-BC16-406c-BDB6-8BC848B5CFB0}";
        private const string SetDeviceVolumeId = "{3783ED8C-E56A-43DD-AAE5-CD1908D194EE}";
        private const string ToggleMuteId = "{4B79AE69-737A-41DB-A430-0F8583161AB5}";
        private const string SetDeviceVolumeButtonTypeId = "{DEE61AB2-D145-48BE-8ADB-4C5444A6D3A5}";
        private const string ToggleMuteButtonTypeId = "{8196229F-69F6-4C94-B7F0-FEE3B1577D5E}";
        private const string DeviceVolumeButtonTypeId = "{583C792E-17B9-4070-BA07-E037538C984B}";

        private readonly DisplayDocument _document = new DisplayDocument();
        private readonly ScriptDialog _dialog = new ScriptDialog();

        public SoundTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.Sound." + Guid.NewGuid().ToString("N"));
            // A user with the ordinary folders, as every plug-in in bin/ reads its own at login.
            foreach (UserFolder userFolder in Enum.GetValues(typeof(UserFolder)))
            {
                _document.Application.ActiveUser.SetFolder(userFolder, Path.Combine(folder, userFolder.ToString()));
            }
            _document.Application.ActiveUser.UserInformation.Name = "Test";
            _document.Display.Pages.Add("Page 1");
            PluginFinder.DeleteAvailablePluginsCache();
            _dialog.Initialize(folder, folder);
            _dialog.SetSettingsFolder(folder);
            _dialog.SetDisplayDocument(_document);
            _dialog.UserLoggedIn("Test", _document);
        }

        private DisplayButton AddButton(int id, string buttonTypeId)
        {
            var button = new DisplayButton { ID = id };
            button.ButtonType.ButtonTypeID = buttonTypeId;
            _document.Display.ActivePage.DisplayObjects.Add(button);
            return button;
        }

        private void Press(DisplayButton button, string commandId, string property = null, string value = null)
        {
            _document.PressedButton = button;
            _dialog.ClearExecuteScript();
            _dialog.AddCommand(commandId);
            if (property != null) _dialog.AddCommandProperty(property, value);
            _dialog.ExcecuteScript();
        }

        // "Set voice" looks the stored voice up among the installed voices and makes it the host's speech engine.
        [Fact]
        public void SetVoiceMakesTheInstalledVoiceTheHostsEngine()
        {
            // The host turns speech on through its audio start before the scripts run.
            var audio = new LanriNia.Communicator.Audio.AudioHandler();
            audio.SAPI_SetEnabled(true);
            audio.SAPI_SetVoiceName("English_(America)");
            audio.SAPI_UpdateToUserSettings();

            Press(null, SetVoiceId, "VoiceProperti", "No such voice");
            Assert.Null(_document.Application.Tools.SpeechController.TtsEngineName);

            Press(null, SetVoiceId, "VoiceProperti", "English_(America)");
            Assert.Equal("English_(America)", _document.Application.Tools.SpeechController.TtsEngineName);
        }

        // The set-volume and mute buttons act on the device of their list index; the volume button shows the result.
        [Fact]
        public void VolumeButtonsSetAndMuteTheDevice()
        {
            DisplayButton volume = AddButton(1, DeviceVolumeButtonTypeId);
            DisplayButton set = AddButton(2, SetDeviceVolumeButtonTypeId);
            DisplayButton mute = AddButton(3, ToggleMuteButtonTypeId);

            Press(set, SetDeviceVolumeId, "VolumeSet", "30");
            _dialog.UpdateButtonType(DeviceVolumeButtonTypeId, 1);
            Assert.Equal("30%", volume.TextObject.Text);

            Press(mute, ToggleMuteId);
            _dialog.UpdateButtonType(DeviceVolumeButtonTypeId, 1);
            Assert.Equal("Muted", volume.TextObject.Text);

            // Setting a volume makes the device audible again.
            Press(set, SetDeviceVolumeId, "VolumeSet", "60");
            _dialog.UpdateButtonType(DeviceVolumeButtonTypeId, 1);
            Assert.Equal("60%", volume.TextObject.Text);
        }
    }
}
