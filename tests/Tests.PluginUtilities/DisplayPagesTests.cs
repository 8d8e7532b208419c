using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;
using Xunit;

namespace Tests.PluginUtilities
{
    public class DisplayPagesTests
    {
        [Fact]
        public void PopupPagesAreListedApartFromTheOtherPages()
        {
            var document = new DisplayDocument();
            document.Display.Pages.Add("Home");
            document.Display.Pages.Add("Menu").IsPopup = true;
            document.Display.Pages.Add("Games");

            var handler = new DisplayPagesHandler(document);

            Assert.Equal(new[] { "Home", "Games" }, handler.PageNames);
            Assert.Equal(new[] { "Menu" }, handler.PopupNames);
        }
    }
}
