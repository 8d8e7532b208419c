using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Users;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Users
{
    // A scroll-status button beside the user name rows (the status text of 016's scroll-status base class)
    // tells which users the rows show, of how many.
    public class UsersScrollStatusTests
    {
        const string UserName = "{439D6C08-F16B-4446-BC3A-2244AC660E24}";
        const string ScrollStatus = "{F80721A5-D39D-4011-AE9D-472145299C0A}";

        [Fact]
        public void TheScrollStatusShowsTheUsersInViewOfAllUsers()
        {
            var plugin = new UsersPlugin();
            var document = new DisplayDocument();
            document.Display.Pages.Add("Page 1");
            foreach (string name in new[] { "Anna", "Bo", "Cy" })
            {
                document.Application.AddUser(name, "");
            }
            var buttons = Enumerable.Range(0, 3).Select(i => new DisplayButton { ID = i + 1 }).ToList();
            buttons[0].ButtonType.ButtonTypeID = UserName;
            buttons[1].ButtonType.ButtonTypeID = UserName;
            buttons[1].ButtonType.ListIndex = 1;
            buttons[2].ButtonType.ButtonTypeID = ScrollStatus;
            buttons.ForEach(b => document.Display.ActivePage.DisplayObjects.Add(b));
            plugin.SetDisplayDocument(document);
            IPluginButtonType status = plugin.ButtonTypes.Single(b => b.ID == ScrollStatus);

            status.UpdateButton(3, new List<IProperty>());
            string before = buttons[2].TextObject.Text;
            plugin.Commands.Single(c => c.Name == "Scroll users").Execute(new List<IProperty>());
            status.UpdateButton(3, new List<IProperty>());

            Assert.Equal(new[] { "1 - 2 of 3", "3 - 3 of 3" }, new[] { before, buttons[2].TextObject.Text });
        }
    }
}
