using System.Linq;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Fiver
{
    public class FiverVictoryTests
    {
        private const string ItemButtonTypeId = "{5E03ED61-9A9B-4fae-A8FC-C7C6D478CCD4}";
        private const string StatusButtonTypeId = "{4CA80959-6AF5-4b8a-BB89-3C917800F3B5}";
        private const string SelectCommandId = "{5079474E-A1C4-4b75-93AD-44B629784D89}";

        // The status button shows "Start" on a new board and "Victory!" once every tile is black.
        [Fact]
        public void TheStatusButtonShowsTheVictory()
        {
            var host = new PluginHost("Page 1");
            DisplayButton[] tiles = Enumerable.Range(0, 9).Select(i => host.AddButton(ItemButtonTypeId, i)).ToArray();
            DisplayButton status = host.AddButton(StatusButtonTypeId);
            host.ShowPage();
            Assert.Equal("Start", status.TextObject.Text);

            foreach (int i in new[] { 0, 2, 4, 6, 8 })
            {
                host.Press(tiles[i], SelectCommandId);
            }
            Assert.Equal("Victory!", status.TextObject.Text);
            Assert.Empty(host.Dialogs);
        }
    }
}
