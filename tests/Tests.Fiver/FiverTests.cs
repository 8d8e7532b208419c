using System.Linq;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Fiver
{
    public class FiverTests
    {
        private const string ItemButtonTypeId = "{5E03ED61-9A9B-4fae-A8FC-C7C6D478CCD4}";
        private const string SelectCommandId = "{5079474E-A1C4-4b75-93AD-44B629784D89}";
        private const string VictoryPagePropertyId = "{D6572704-2E11-49df-9659-A12224C7D712}";

        [Fact]
        public void APressFlipsTheTileAndItsNeighboursAndAnAllBlackBoardOpensTheVictoryPage()
        {
            var host = new PluginHost("Page 1", "Well done");
            host.SetPluginProperty(VictoryPagePropertyId, "Well done");
            DisplayButton[] tiles = Enumerable.Range(0, 9).Select(i => host.AddButton(ItemButtonTypeId, i)).ToArray();
            host.ShowPage();
            string white = tiles[0].PictureFileName;

            host.Press(tiles[0], SelectCommandId);
            string black = tiles[0].PictureFileName;
            Assert.NotEqual(white, black);
            Assert.Equal(new[] { black, white, black, white }, new[] { 1, 2, 3, 4 }.Select(i => tiles[i].PictureFileName));
            Assert.Equal("Page 1", host.Document.Display.ActivePage.Name);

            foreach (int i in new[] { 2, 4, 6, 8 })
            {
                host.Press(tiles[i], SelectCommandId);
            }
            Assert.Equal("Well done", host.Document.Display.ActivePage.Name);
            Assert.Empty(host.Dialogs);
        }
    }
}
