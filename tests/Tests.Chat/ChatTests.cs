using System.Linq;
using System.Resources;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Chat
{
    public class ChatTests
    {
        private const string SendTextMessageCommandId = "{988BC3E6-5399-43b0-B756-5146CED6ABFE}";
        private const string LoggInCommandId = "{D5F22E99-2643-4965-B8AD-D77A64413BED}";
        private const int DisplayOpenNotifyId = 1;

        [Fact]
        public void ARetiredChatCommandShowsTheDeprecationNoticeOnceUntilAnotherDisplayOpens()
        {
            var host = new PluginHost("Page 1");
            string notice = new ResourceManager("LanriNia.Communicator.ChatPlugin.Properties.Resources", typeof(LanriNia.Communicator.ChatPlugin.ChatPlugin).Assembly).GetString("DeprecatedChatPlugin");
            DisplayButton button = host.AddButton("");

            host.Press(button, SendTextMessageCommandId);
            host.Press(button, LoggInCommandId);
            Assert.Equal(1, MsgBoxClass.Messages.Count(m => m == notice));

            host.Document.FileName = "Chat.vsd";
            host.Notify(DisplayOpenNotifyId);
            host.Press(button, SendTextMessageCommandId);
            Assert.Equal(2, MsgBoxClass.Messages.Count(m => m == notice));
        }
    }
}
