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

        [Fact]
        public void ScrollingShowsTheNextUsersAndPressingANameLogsThatUserIn()
        {
            var plugin = new UsersPlugin();
            var document = new DisplayDocument();
            document.Display.Pages.Add("Page 1");
            foreach (string name in new[] { "Anna", "Bo", "Cy" })
            {
                document.Application.AddUser(name, "");
            }
            var rows = Enumerable.Range(0, 2).Select(i => new DisplayButton { ID = i + 1 }).ToList();
            foreach (DisplayButton row in rows)
            {
                row.ButtonType.ButtonTypeID = UserName;
                row.ButtonType.ListIndex = row.ID - 1;
                document.Display.ActivePage.DisplayObjects.Add(row);
            }
            plugin.SetDisplayDocument(document);
            IPluginButtonType names = plugin.ButtonTypes.Single(b => b.ID == UserName);

            plugin.Commands.Single(c => c.Name == "Scroll users").Execute(new List<IProperty>());
            rows.ForEach(row => names.UpdateButton(row.ID, new List<IProperty>()));
            document.PressedButton = rows[0];
            plugin.Commands.Single(c => c.Name == "Select user").Execute(new List<IProperty>());

            Assert.Equal(new[] { "Cy", "" }, rows.Select(row => row.TextObject.Text));
            Assert.False(rows[1].Selectable);
            Assert.Equal("Cy", document.Application.ActiveUser.UserInformation.Name);
        }
    }
}
