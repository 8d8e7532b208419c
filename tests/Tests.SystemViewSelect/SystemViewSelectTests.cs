using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SystemViewSelect;
using VSCommunicatorLib;
using Xunit;

namespace Tests.SystemViewSelect
{
    // The plug-in as the plug-in handler (040) joins it: created and handed the host's document. The name
    // buttons list the page sets of a folder; pressing one and "go to display name" opens that page set.
    public class SystemViewSelectTests
    {
        const string NameButton = "{1FD9F3FD-5AEB-4cc2-99CE-240B46806F18}";
        const string GoToDisplayName = "{05C52A4B-6B66-4e48-9B85-9F4083C35038}";
        const string SelectedButton = "{7BDE9AD9-43CA-4174-B714-25D1440D6103}";
        const string SelectReadyMade = "{FA157316-5FEC-4019-BEC4-F9E0B28C61C4}";

        [Fact]
        public void NameButtonsListTheFoldersPageSetsAndAPressedOneIsOpened()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.SystemViewSelect", "Page sets");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Kitchen.cdd"), "");
            File.WriteAllText(Path.Combine(folder, "School.cdd"), "");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "");

            // The host's folders: the ready-made page sets of each category and the user's own page sets.
            string empty = Path.Combine(Path.GetTempPath(), "Tests.SystemViewSelect", "Ready made");
            Directory.CreateDirectory(empty);
            var document = new DisplayDocument();
            foreach (var path in typeof(HostApplicationPaths).GetProperties().Where(p => p.Name.StartsWith("ReadyMade")))
            {
                path.SetValue(document.Application.ApplicationPaths, empty);
            }
            document.Application.ActiveUser.SetFolder(UserFolder.Displays, empty);
            document.Display.Pages.Add("Page 1");
            var buttons = Enumerable.Range(0, 3).Select(i => new DisplayButton { ID = i + 1 }).ToList();
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].ButtonType.ButtonTypeID = NameButton;
                buttons[i].ButtonType.ListIndex = i;
                buttons[i].ButtonType.SetParameter("PageSetSourceType", "Folder");
                buttons[i].ButtonType.SetParameter("SelectedPagesetsDirectory", folder);
                buttons[i].ButtonType.SetParameter("SelectedContentContextName", "");
                document.Display.ActivePage.DisplayObjects.Add(buttons[i]);
            }
            var plugin = new SystemViewSelectPlugin();
            plugin.SetDisplayDocument(document);

            IPluginButtonType names = plugin.ButtonTypes.Single(b => b.ID == NameButton);
            buttons.ForEach(b => names.UpdateButton(b.ID, new List<IProperty>()));
            Assert.Equal(new[] { "Kitchen", "School" }, buttons.Take(2).Select(b => b.TextObject.Text).OrderBy(t => t).ToArray());
            Assert.False(buttons[2].Visible);

            document.PressedButton = buttons.Single(b => b.TextObject.Text == "School");
            plugin.Commands.Single(c => c.ID == GoToDisplayName).Execute(new List<IProperty>());
            Assert.Equal(Path.Combine(folder, "School.cdd"), document.FileName);
        }

        [Fact]
        public void SelectingAFavouritePageSetKeepsItAsTheFavourite()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.SystemViewSelect", "Favourite");
            Directory.CreateDirectory(folder);
            string board = Path.Combine(folder, "Board.cdd");
            File.WriteAllText(board, "");

            var document = new DisplayDocument();
            document.Display.Pages.Add("Page 1");
            document.Application.ActiveUser.UserOptions.FavoriteOptions.CommunicationBoard = board;
            var name = new DisplayButton { ID = 1 };
            name.ButtonType.ButtonTypeID = NameButton;
            var selected = new DisplayButton { ID = 2 };
            selected.ButtonType.ButtonTypeID = SelectedButton;
            foreach (var button in new[] { name, selected })
            {
                button.ButtonType.SetParameter("PageSetSourceType", "Folder");
                button.ButtonType.SetParameter("SelectedPagesetsDirectory", folder);
                button.ButtonType.SetParameter("SelectedContentContextName", "");
                document.Display.ActivePage.DisplayObjects.Add(button);
            }
            var plugin = new SystemViewSelectPlugin();
            plugin.SetDisplayDocument(document);

            document.PressedButton = selected;
            plugin.Commands.Single(c => c.ID == SelectReadyMade).Execute(new List<IProperty>());
            Assert.True(document.Application.ActiveUser.UserOptions.ContentContextCollection.GetOrAddByName("").SelectedPageSets.IsAdded(board));
            Assert.Equal(board, document.Application.ActiveUser.UserOptions.FavoriteOptions.CommunicationBoard);
        }
    }
}
