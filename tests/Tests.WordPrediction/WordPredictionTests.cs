using VSCommunicatorLib;
using Xunit;

namespace Tests.WordPrediction
{
    public class WordPredictionTests
    {
        private const string PredictionButtonTypeId = "{63B41E99-E450-49ff-8B40-0386D77B3B66}";
        private const string WordListButtonTypeId = "{7A23BAE9-3384-49b8-B924-F0A60B1F6717}";
        private const string WriteCommandId = "{4121E384-ACB1-47c0-8F63-2459B9FC4955}";
        private const string LoadWordListCommandId = "{135FBC1C-072F-4a1d-A22E-D603829D7B85}";
        private const string ScrollWordListCommandId = "{2931B876-D4C5-46b1-8DF9-53A7527E8D0A}";
        private const string SelectedBackgroundColorId = "{84AAF239-F161-4b17-9B6F-6484835945F3}";

        [Fact]
        public void PredictionButtonsShowTheHostsWordsForTheWrittenLettersAPressWritesOneAndAWordListButtonLoadsItsList()
        {
            var host = new PluginHost("Page 1");
            var prediction = host.Document.Application.Tools.WordPrediction;
            prediction.AddWordList("English", new[] { "hello", "world", "help" });
            prediction.AddWordList("Medical", new[] { "heart" });
            MessageWindow window = host.Document.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
            window.Write("he", "", "");
            DisplayButton first = host.AddButton(PredictionButtonTypeId, 0);
            DisplayButton second = host.AddButton(PredictionButtonTypeId, 1);
            host.AddButton(WordListButtonTypeId, 0);
            DisplayButton medical = host.AddButton(WordListButtonTypeId, 1);
            host.ShowPage();
            Assert.Equal(new[] { "hello", "help" }, new[] { first.TextObject.Text, second.TextObject.Text });

            host.Press(second, WriteCommandId);
            Assert.Equal("help ", window.Text);

            host.Press(medical, LoadWordListCommandId);
            Assert.Equal("Medical", prediction.LoadedWordList);
            Assert.Empty(host.Dialogs);
        }

        [Fact]
        public void AfterAScrollTheButtonShowingTheLoadedListIsTheMarkedOne()
        {
            var host = new PluginHost("Page 1");
            host.SetPluginProperty(SelectedBackgroundColorId, "255");
            var prediction = host.Document.Application.Tools.WordPrediction;
            foreach (string name in new[] { "English", "Medical", "Sports" })
                prediction.AddWordList(name, new[] { "word" });
            DisplayButton first = host.AddButton(WordListButtonTypeId, 0);
            host.AddButton(WordListButtonTypeId, 1);
            host.ShowPage();

            // Two buttons a page: one scroll down shows the third list on the first button.
            host.Press(first, ScrollWordListCommandId);
            host.Press(first, LoadWordListCommandId);
            Assert.Equal("Sports", prediction.LoadedWordList);
            Assert.Equal(255, first.BackgroundColor);
        }
    }
}
