using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;
using Xunit;

namespace Tests.PluginUtilities
{
    public class MessageWindowWriterTests
    {
        [Fact]
        public void AnAccentWaitsForTheNextTextAndCombinesWithIt()
        {
            var window = new MessageWindow();
            var writer = MessageWindowWriter.GetInstance();
            writer.Clear(window);

            writer.WriteToMessageWindow(window, "´", "", "");
            Assert.Equal("", window.Text);
            writer.WriteToMessageWindow(window, "e", "", "");
            writer.WriteToMessageWindow(window, "^", "", "");
            writer.WriteWhiteSpace(window);
            writer.WriteToMessageWindow(window, "`", "", "");
            writer.WriteToMessageWindow(window, "xy", "", "");

            Assert.Equal("é^`xy", window.Text);
        }

        [Fact]
        public void BackspaceDropsAPendingAccentBeforeItDeletesText()
        {
            var window = new MessageWindow();
            var writer = MessageWindowWriter.GetInstance();
            writer.Clear(window);
            writer.WriteToMessageWindow(window, "ab", "", "");

            writer.WriteToMessageWindow(window, "~", "", "");
            writer.BackSpace(window);
            writer.WriteToMessageWindow(window, "n", "", "");
            Assert.Equal("abn", window.Text);

            writer.BackSpace(window);
            Assert.Equal("ab", window.Text);
        }
    }
}
