using System.IO;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.SystemSelectHomePlugin
{
    public class SystemSelectHomePluginTests
    {
        private const string AvailableHomeListId = "{2C1E6F0B-8D5A-4E37-9B21-7F4A0C3D5E61}";
        private const string HighlightUserHomeId = "{F830F7A4-4968-4cb3-8929-67D163A30DFD}";
        private const string ChangeCurrentUserHomeId = "{C41F8E25-7A3B-4D69-B0E2-5F19D8A6C374}";

        // The home page sets in the user's home folder are listed on the list buttons by name;
        // pressing one highlights it and "change current user home" makes it the user's home.
        [Fact]
        public void PressedHomeFromTheListBecomesTheUsersHome()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.SystemSelectHomePlugin");
            string homes = Path.Combine(folder, "Homes");
            Directory.CreateDirectory(homes);
            File.WriteAllText(Path.Combine(homes, "School.cdd"), "");
            File.WriteAllText(Path.Combine(homes, "Kitchen.cdd"), "");

            var document = new DisplayDocument();
            document.Application.ApplicationPaths.UserHomeDisplaysPath = homes;
            document.Display.Pages.Add("Page 1");
            for (int i = 0; i < 2; i++)
            {
                var button = new DisplayButton { ID = i + 1 };
                button.ButtonType.ButtonTypeID = AvailableHomeListId;
                button.ButtonType.ListIndex = i;
                document.Display.ActivePage.DisplayObjects.Add(button);
            }
            var dialog = new ScriptDialog();
            // A plug-in list cached by an earlier start would hide a plug-in new in bin/.
            PluginFinder.DeleteAvailablePluginsCache();
            dialog.Initialize(folder, folder);
            dialog.SetSettingsFolder(folder);
            dialog.SetDisplayDocument(document);

            dialog.ClearParameters();
            dialog.AddParameter("PreviewType", "1");
            dialog.UpdateButtonType(AvailableHomeListId, 1);
            dialog.UpdateButtonType(AvailableHomeListId, 2);
            Assert.Equal("Kitchen", document.Display.GetButtonFromID(1).TextObject.Text);
            Assert.Equal("School", document.Display.GetButtonFromID(2).TextObject.Text);

            document.PressedButton = document.Display.GetButtonFromID(2);
            dialog.ClearExecuteScript();
            dialog.AddCommand(HighlightUserHomeId);
            dialog.AddCommand(ChangeCurrentUserHomeId);
            dialog.ExcecuteScript();
            Assert.Equal(Path.Combine(homes, "School.cdd"), document.Application.ActiveUser.UserOptions.GeneralOptions.UserHome);
        }
    }
}
