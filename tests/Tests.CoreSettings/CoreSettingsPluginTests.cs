using System.IO;
using LanriNia.Communicator.CoreSettings.EyeTracking;
using LanriNia.Communicator.CoreSettings.EyeTracking.Activation;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.CoreSettings
{
    public class CoreSettingsPluginTests
    {
        // A button's "increase the dwell time" script, run as the host runs it: through the
        // ScriptDialog, which found the plug-in in bin/; a dwell time status button then shows it.
        [Fact]
        public void DwellTimeScriptChangesTheEyeTrackerSettingAndTheStatusButtonShowsIt()
        {
            var document = new DisplayDocument();
            document.Display.Pages.Add("Page 1");
            var status = new DisplayButton { ID = 7 };
            document.Display.ActivePage.DisplayObjects.Add(status);
            MyTobiiWrapper tracker = document.Application.Tools.MyTobiiWrapper;
            tracker.DwellTime = 9950;
            string folder = Path.Combine(Path.GetTempPath(), "Tests.CoreSettings");
            var dialog = new ScriptDialog();
            PluginFinder.DeleteAvailablePluginsCache();
            dialog.Initialize(folder, folder);
            dialog.SetSettingsFolder(folder);
            dialog.SetDisplayDocument(document);

            dialog.ClearExecuteScript();
            dialog.AddCommand(DwellTimeCommand.CommandID);
            dialog.AddCommandProperty(SetNumericValueCommand.ChangeTypePropertyName, ((int)ChangeType.Increase).ToString());
            dialog.AddCommandProperty(SetNumericValueCommand.ValuePropertyName, "100");
            dialog.ExcecuteScript();
            dialog.ClearParameters();
            dialog.UpdateButtonType(DwellTimeStatusButton.ButtonTypeID, status.ID);

            Assert.Equal(10000, tracker.DwellTime);
            Assert.Equal("10000 ms", status.TextObject.Text);
        }
    }
}
