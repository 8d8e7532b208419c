using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SystemStartup;
using VSCommunicatorLib;
using Xunit;

namespace Tests.SystemStartup
{
    // The plug-in as the plug-in handler (040) joins it: created, handed the host's document, its command run
    // and its button type drawn on a button of the page.
    public class SystemStartupTests
    {
        [Fact]
        public void SetStartupDisplayWritesTheUsersOptionAndOnlyTheMatchingButtonShows()
        {
            var plugin = new SystemStartupPlugin();
            var document = new DisplayDocument();
            document.Display.Pages.Add("Page 1");
            var welcome = new DisplayButton { ID = 1 };
            var home = new DisplayButton { ID = 2 };
            document.Display.ActivePage.DisplayObjects.Add(welcome);
            document.Display.ActivePage.DisplayObjects.Add(home);
            plugin.SetDisplayDocument(document);
            IPluginCommand command = plugin.Commands.Single();
            var userHome = new List<IProperty> { new PropertyClass("StartupDisplay", "1") };

            command.Execute(userHome);
            IPluginButtonType buttonType = plugin.ButtonTypes.Single();
            buttonType.UpdateButton(welcome.ID, new List<IProperty> { new PropertyClass("StartupDisplay", "0") });
            buttonType.UpdateButton(home.ID, userHome);

            Assert.Equal(StartupDisplay.UserHomePage, document.Application.ActiveUser.UserOptions.GeneralOptions.StartupDisplay);
            Assert.False(welcome.Visible);
            Assert.True(home.Visible);
            Assert.Equal("Start on user home page", command.GetDetails(userHome));
            Assert.Equal("Start on welcome page", command.GetDetails(new List<IProperty>()));
        }
    }
}
