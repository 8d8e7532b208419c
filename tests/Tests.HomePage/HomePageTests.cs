using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.HomePage
{
    // The home page as the plug-in handler joins it: the selected page sets of a content context shown on the
    // selected display buttons, scrolled a page at a time, the pressed one opened, the active one marked.
    public class HomePageTests
    {
        const string SelectedDisplay = "{C7E9133A-4075-4EA1-992F-68C9C278E865}";
        const string ScrollCommand = "{AB6D1C45-C3FC-4627-8D34-2C3A6BE5837D}";
        const string GoToSelectedDisplay = "{9265B724-D0BD-4c73-945A-0A462447117A}";
        const string SetActiveSelectedDisplay = "{237D27A6-DF28-4E98-9C75-3B796D4D9DA7}";
        const string ShowActiveSelectedDisplay = "{DC9A5140-9ACE-4257-9A68-6F5EC7E85458}";

        [Fact]
        public void SelectedDisplayButtonsShowTheContextsPageSetsScrollAndOpenThePressedOne()
        {
            var document = new DisplayDocument();
            document.Display.ActivePage = document.Display.Pages.Add("Home");
            SelectedDisplaysCollection pageSets = document.Application.ActiveUser.UserOptions.ContentContextCollection.Default.SelectedPageSets;
            foreach (string name in new[] { "Chat", "Music", "Weather" })
            {
                pageSets.Add(Path.Combine("PageSets", name + ".sps"));
            }
            for (int id = 1; id <= 2; id++)
            {
                var button = new DisplayButton { ID = id };
                button.ButtonType.ButtonTypeID = SelectedDisplay;
                button.ButtonType.ListIndex = id - 1;
                button.ButtonType.SetParameter("SelectedContentContext", "Default");
                button.ButtonType.SetParameter("PreviewType", "2");
                document.Display.ActivePage.DisplayObjects.Add(button);
            }
            IPlugin plugin = new LanriNia.Communicator.HomePage.HomePagePlugin();
            plugin.SetDisplayDocument(document);

            System.Func<string> draw = () =>
            {
                plugin.GetButtonTypeByID(SelectedDisplay).UpdateButton(1, new List<IProperty>());
                plugin.GetButtonTypeByID(SelectedDisplay).UpdateButton(2, new List<IProperty>());
                return string.Join("|", new[] { 1, 2 }.Select(i => document.Display.GetButtonFromID(i).TextObject.Text));
            };
            System.Action<string, string> run = (command, direction) => plugin.GetCommandByID(command).Execute(
                direction == null ? new List<IProperty>() : new List<IProperty> { new PropertyClass("Scroll Direction", direction) });
            Assert.Equal("Chat|Music", draw());
            run(ScrollCommand, "1");
            Assert.Equal("Weather|", draw());
            run(ScrollCommand, "1");
            Assert.Equal("Weather|", draw());

            document.PressedButton = document.Display.GetButtonFromID(1);
            run(GoToSelectedDisplay, null);
            Assert.Equal(Path.Combine("PageSets", "Weather.sps"), document.FileName);

            // With the plug-in property on, the active selected page set's button takes the active colour, and gives it back.
            document.Display.SetPluginPropertyValue(ShowActiveSelectedDisplay, "Home", "True");
            DisplayButton weather = document.Display.GetButtonFromID(1);
            weather.BackgroundColor = 255;
            run(SetActiveSelectedDisplay, null);
            draw();
            Assert.Equal(190 + 247 * 256 + 106 * 65536, weather.BackgroundColor);
            run(ScrollCommand, "0");
            draw();
            Assert.Equal(255, weather.BackgroundColor);
        }
    }
}
