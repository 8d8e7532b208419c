using System.Linq;
using LanriNia.Communicator.TicTacToe;
using VSCommunicatorLib;
using Xunit;

namespace Tests.TicTacToe
{
    public class TicTacToeTests
    {
        private const string SelectCommandId = "{3B690E46-4E96-4294-B717-54AED65D725F}";
        private const string PlayerTwoPropertyId = "{62125A70-26F5-4cf5-A87A-77EDE673DC43}";

        [Fact]
        public void ThreeMarksInARowWinTheGameAndTheBoardTakesNoMoreMarks()
        {
            var host = new PluginHost("Page 1");
            host.SetPluginProperty(PlayerTwoPropertyId, "1");
            DisplayButton[] cells = Enumerable.Range(0, 9).Select(i => host.AddButton(BoardButtonType.ButtonTypeID, i)).ToArray();
            DisplayButton status = host.AddButton(StatusButtonType.ButtonTypeID);
            host.ShowPage();

            // The first press starts a game; a coin flip names the player who moves first.
            host.Press(cells[8], SelectCommandId);
            string starter = status.TextObject.Text.Replace("'s Move", "");
            Assert.Contains(starter, new[] { "Player 1", "Player 2" });
            foreach (int cell in new[] { 0, 3, 1, 4, 2 })
            {
                host.Press(cells[cell], SelectCommandId);
            }
            host.Press(cells[8], SelectCommandId);

            string mark = cells[0].TextObject.Text;
            Assert.NotEqual("", mark);
            Assert.Equal(new[] { mark, mark, "", "" }, new[] { cells[1], cells[2], cells[5], cells[8] }.Select(c => c.TextObject.Text));
            Assert.NotEqual(mark, cells[3].TextObject.Text);
            Assert.Empty(host.Dialogs);
            Assert.Equal(starter + " Wins", status.TextObject.Text);
        }
    }
}
