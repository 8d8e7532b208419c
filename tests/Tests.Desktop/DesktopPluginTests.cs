using System.IO;
using LanriNia.Communicator.Desktop;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Desktop
{
    public class DesktopPluginTests
    {
        // A button's "move the Communicator window" script, run as the host runs it: through the
        // ScriptDialog, which found the plug-in in bin/.
        [Fact]
        public void MoveCommunicatorScriptMovesTheHostWindowByTheDistance()
        {
            var document = new DisplayDocument();
            document.Display.Pages.Add("Page 1");
            string folder = Path.Combine(Path.GetTempPath(), "Tests.Desktop");
            var dialog = new ScriptDialog();
            dialog.Initialize(folder, folder);
            dialog.SetSettingsFolder(folder);
            PluginFinder.DeleteAvailablePluginsCache(); // other runs may have cached a list without this plug-in
            dialog.SetDisplayDocument(document);
            Window window = document.Application.Tools.Window;
            window.Left = 200;
            window.Top = 50;

            dialog.ClearExecuteScript();
            dialog.AddCommand(ManageCommunicatorCommand.CommandID);
            dialog.AddCommandProperty(ManageCommunicatorCommand.ActionProperty, ((int)ManageCommunicatorCommand.Action.left).ToString());
            dialog.AddCommandProperty(ManageCommunicatorCommand.DistanceProperty, "150");
            dialog.AddCommand(ManageCommunicatorCommand.CommandID);
            dialog.AddCommandProperty(ManageCommunicatorCommand.ActionProperty, ((int)ManageCommunicatorCommand.Action.down).ToString());
            dialog.ExcecuteScript();

            Assert.Equal("Communicator Window", dialog.GetCommandNameById(ManageCommunicatorCommand.CommandID));
            Assert.Equal(50, window.Left);
            Assert.Equal(150, window.Top);
        }
    }
}
