using System;
using System.Linq;
using LanriNia.Communicator.Jigz;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Jigz
{
    public class JigzTests
    {
        private const string SquareButtonTypeId = "{D1006383-3CF3-4ea5-BDFF-AABBC9B990B9}";
        private const string SelectCommandId = "{C12BD42B-1218-4b78-AADF-06D69D2663F1}";
        private const string StartCommandId = "{18057C83-1590-464b-A0BE-12202DC0046B}";

        [Fact]
        public void OnlyATileBesideTheGapSlidesIntoItAndTheOrderedBoardIsSolved()
        {
            var host = new PluginHost("Page 1");
            DisplayButton[] squares = Enumerable.Range(0, 9).Select(i => host.AddButton(SquareButtonTypeId, i)).ToArray();
            host.Notify((int)PluginEventNotify.PLUGIN_EVENT_NEW_BUTTON_CREATED);
            host.ShowPage();
            host.Press(squares[0], StartCommandId);

            int gap = Array.FindIndex(squares, s => s.TextObject.Text == "");
            int beside = gap % 3 > 0 ? gap - 1 : gap + 1;
            int far = Enumerable.Range(0, 9).First(i => Math.Abs(i / 3 - gap / 3) + Math.Abs(i % 3 - gap % 3) > 1 && Math.Abs(i / 3 - beside / 3) + Math.Abs(i % 3 - beside % 3) > 1);
            string[] before = squares.Select(s => s.TextObject.Text).ToArray();

            host.Press(squares[far], SelectCommandId);
            Assert.Equal(before, squares.Select(s => s.TextObject.Text));
            host.Press(squares[beside], SelectCommandId);
            Assert.Equal(new[] { before[beside], "" }, new[] { squares[gap].TextObject.Text, squares[beside].TextObject.Text });
            Assert.Empty(host.Dialogs);

            var board = new JigzBoard(3);
            board.Move(2, 1);
            Assert.False(board.IsInitialConfiguration());
            board.Move(2, 2);
            Assert.True(board.IsInitialConfiguration());
        }
    }
}
