using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.CalendarPlugin
{
    // The calendar's settings dialog (the host's configure) and its properties dialog show the texts
    // their .resx gives them: the title, each heading, button and check box, the tabs.
    public class CalendarDialogTests
    {
        [Fact]
        public void SettingsAndPropertiesDialogsShowTheirTexts()
        {
            var document = new DisplayDocument();
            document.Display.Pages.Add("Page 1");
            IPlugin plugin = new LanriNia.Communicator.CalendarPlugin.CalendarPlugin();
            plugin.SetDisplayDocument(document);

            ShownDialog settings = ShownDialog.Configure(plugin);
            Assert.Equal(plugin.ConfigureText, settings.Title);
            Assert.Empty(settings.Blank);
            ShownDialog properties = ShownDialog.PluginProperties(plugin);
            Assert.Contains("January:", properties.Texts);
            Assert.Empty(properties.Blank);
        }
    }
}
