using System.IO;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.CSeriesHWSettings
{
    public class DeviceSettingsTests
    {
        private const string DeviceVisibilityButtonId = "{1745418A-A036-4be2-9FBD-D10F400C290E}";
        private const string FeatureSupportVisibilityButtonId = "{1BC811AB-32DF-4AC7-B5D9-AB2CF99C2F8D}";

        private readonly DisplayDocument _document = new DisplayDocument();
        private readonly ScriptDialog _dialog = new ScriptDialog();

        /// <summary>The host's part: a page and the ScriptDialog with the plug-ins in bin/.</summary>
        public DeviceSettingsTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.CSeriesHWSettings");
            _document.Display.Pages.Add("Page 1");
            _dialog.Initialize(folder, folder);
            _dialog.SetSettingsFolder(folder);
            _dialog.SetDisplayDocument(_document);
        }

        /// <summary>Puts a button of the button type on the page and draws it with the given button type properties.</summary>
        private DisplayButton Draw(string buttonTypeId, params string[] nameValues)
        {
            var button = new DisplayButton { ID = 100 + _document.Display.ActivePage.DisplayObjects.Count() };
            button.ButtonType.ButtonTypeID = buttonTypeId;
            _document.Display.ActivePage.DisplayObjects.Add(button);
            _dialog.ClearParameters();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                _dialog.AddParameter(nameValues[i], nameValues[i + 1]);
            }
            _dialog.UpdateButtonType(buttonTypeId, button.ID);
            return button;
        }

        [Fact]
        public void OnAGenericPcOnlyButtonsForItAreShownAndNoFeatureIsSupported()
        {
            Assert.False(Draw(DeviceVisibilityButtonId).Visible);
            Assert.True(Draw(DeviceVisibilityButtonId, "EnabledDevices", "C-Series,Generic PC").Visible);

            Assert.False(Draw(FeatureSupportVisibilityButtonId, "Feature", "Bluetooth", "InvertVisibility", "Show").Visible);
            Assert.True(Draw(FeatureSupportVisibilityButtonId, "Feature", "Bluetooth", "InvertVisibility", "Hide").Visible);
        }
    }
}
