using System.IO;
using LanriNia.Communicator.MiscellaneousPlugin;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.MiscellaneousPlugin
{
    public class MiscellaneousPluginTests
    {
        // A button's "go to next page" script, run as the host runs it: through the ScriptDialog,
        // which found the plug-in in bin/.
        [Fact]
        public void GoToNextPageScriptMovesToTheNextPageAndWrapsAround()
        {
            var document = new DisplayDocument();
            document.Display.Pages.Add("Page 1");
            document.Display.Pages.Add("Page 2");
            string folder = Path.Combine(Path.GetTempPath(), "Tests.MiscellaneousPlugin");
            var dialog = new ScriptDialog();
            // A plug-in list cached by an earlier start would hide a plug-in new in bin/.
            PluginFinder.DeleteAvailablePluginsCache();
            dialog.Initialize(folder, folder);
            dialog.SetSettingsFolder(folder);
            dialog.SetDisplayDocument(document);

            for (int i = 0; i < 2; i++)
            {
                dialog.ClearExecuteScript();
                dialog.AddCommand(GoToCommand.CommandID);
                dialog.AddCommandProperty(GoToCommand.DestinationTypeProprty, ((int)GoToCommand.DestinationType.page).ToString());
                dialog.AddCommandProperty(GoToCommand.ActionProperty, ((int)GoToCommand.Action.next).ToString());
                dialog.ExcecuteScript();
                Assert.Equal(i == 0 ? "Page 2" : "Page 1", document.Display.ActivePage.Name);
            }
        }
    }
}
