using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Users;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Users
{
    // The plug-in as the plug-in handler (040) joins it: created, handed the host's document, its user name
    // buttons drawn, its scroll and select commands run from a pressed button.
    public class UsersPluginTests
    {
        const string UserName = "{439D6C08-F16B-4446-BC3A-2244AC660E24}";
        const string ScrollStatus = "{F80721A5-D39D-4011-AE9D-472145299C0A}";

        readonly UsersPlugin plugin = new UsersPlugin();
        readonly DisplayDocument document = new DisplayDocument();
        readonly List<DisplayButton> rows;

        /// <summary>Three users; two user name rows (ids 1 and 2) on the page.</summary>
        public UsersPluginTests()
        {
            document.Display.Pages.Add("Page 1");
            foreach (string name in new[] { "Anna", "Bo", "Cy" })
            {
                document.Application.AddUser(name, "");
            }
            rows = Enumerable.Range(0, 2).Select(i => new DisplayButton { ID = i + 1 }).ToList();
            foreach (DisplayButton row in rows)
            {
                row.ButtonType.ButtonTypeID = UserName;
                row.ButtonType.ListIndex = row.ID - 1;
                document.Display.ActivePage.DisplayObjects.Add(row);
            }
        }

        void ScrollUsers()
        {
            plugin.Commands.Single(c => c.Name == "Scroll users").Execute(new List<IProperty>());
        }

        [Fact]
        public void ScrollingShowsTheNextUsersAndPressingANameLogsThatUserIn()
        {
            plugin.SetDisplayDocument(document);
            IPluginButtonType names = plugin.ButtonTypes.Single(b => b.ID == UserName);

            ScrollUsers();
            rows.ForEach(row => names.UpdateButton(row.ID, new List<IProperty>()));
            document.PressedButton = rows[0];
            plugin.Commands.Single(c => c.Name == "Select user").Execute(new List<IProperty>());

            Assert.Equal(new[] { "Cy", "" }, rows.Select(row => row.TextObject.Text));
            Assert.False(rows[1].Selectable);
            Assert.Equal("Cy", document.Application.ActiveUser.UserInformation.Name);
        }

        // A scroll-status button beside the rows (the status text of 016's scroll-status base class) tells
        // which users the rows show, of how many.
        [Fact]
        public void TheScrollStatusShowsTheUsersInViewOfAllUsers()
        {
            var status = new DisplayButton { ID = 3 };
            status.ButtonType.ButtonTypeID = ScrollStatus;
            document.Display.ActivePage.DisplayObjects.Add(status);
            plugin.SetDisplayDocument(document);
            IPluginButtonType statusType = plugin.ButtonTypes.Single(b => b.ID == ScrollStatus);

            statusType.UpdateButton(3, new List<IProperty>());
            string before = status.TextObject.Text;
            ScrollUsers();
            statusType.UpdateButton(3, new List<IProperty>());

            Assert.Equal(new[] { "1 - 2 of 3", "3 - 3 of 3" }, new[] { before, status.TextObject.Text });
        }
    }
}
