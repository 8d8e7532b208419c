using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Match
{
    public class MatchTests
    {
        private const string ItemButtonTypeId = "{F1E5C59A-1322-43b5-BEBE-24B4F420127A}";
        private const string TriesButtonTypeId = "{9749C8E3-769A-4fc2-A1F6-329BE1D9F431}";
        private const string SelectCommandId = "{8F5203B1-4709-42b9-823B-084AFE8FAE10}";
        private const string VictoryPagePropertyId = "{E49F341F-D5C2-4ae5-ABCD-67B0F447983C}";
        private const string PictureTimePropertyId = "{195E1C15-4D6F-4f28-85AC-67FE9B7E232E}";
        private const string GameTypePropertyId = "{058B7331-BCD9-4954-BB6D-CBC1B0C39078}";

        [Fact]
        public void AMatchedPairLeavesTheBoardAMismatchStaysAndTheLastPairOpensTheVictoryPage()
        {
            var host = new PluginHost("Page 1", "Well done");
            host.SetPluginProperty(VictoryPagePropertyId, "Well done");
            host.SetPluginProperty(PictureTimePropertyId, "0");
            string[] texts = { "Cat", "Cat", "Dog", "Dog" };
            DisplayButton[] cards = Enumerable.Range(0, 4).Select(i => host.AddButton(ItemButtonTypeId, i, texts[i])).ToArray();
            DisplayButton tries = host.AddButton(TriesButtonTypeId);
            host.ShowPage();

            DisplayButton[] cats = cards.Where(c => c.TextObject.Text == "Cat").ToArray();
            DisplayButton[] dogs = cards.Where(c => c.TextObject.Text == "Dog").ToArray();
            Assert.Equal(2, cats.Length);

            host.Press(cats[0], SelectCommandId);
            host.Press(dogs[0], SelectCommandId);
            Assert.True(cards.All(c => c.Visible));
            host.Press(cats[0], SelectCommandId);
            host.Press(cats[1], SelectCommandId);
            Assert.Equal(new[] { false, false, true, true }, cats.Concat(dogs).Select(c => c.Visible));
            Assert.Equal("Page 1", host.Document.Display.ActivePage.Name);

            host.Press(dogs[1], SelectCommandId);
            host.Press(dogs[0], SelectCommandId);
            Assert.Equal("Well done", host.Document.Display.ActivePage.Name);
            Assert.Equal("3", tries.TextObject.Text);
            Assert.Empty(host.Dialogs);
        }

        [Fact]
        public void InTheGameACardWhoseClickSoundIsASoundFilePlaysThatFileWhenTurnedUp()
        {
            var host = new PluginHost("Page 1", "Well done");
            host.SetPluginProperty(VictoryPagePropertyId, "Well done");
            host.SetPluginProperty(PictureTimePropertyId, "0");
            host.SetPluginProperty(GameTypePropertyId, "True");
            var output = new RecordingSpeech();
            host.Document.Application.Tools.SpeechController.Output = output;
            DisplayButton[] cards = Enumerable.Range(0, 4).Select(i => host.AddButton(ItemButtonTypeId, i, i < 2 ? "Cat" : "Dog")).ToArray();
            foreach (DisplayButton card in cards)
            {
                card.SoundOnClick.SoundType = SoundType.WAV;
                card.SoundOnClick.FileName = "meow.wav";
            }
            host.ShowPage();

            host.Press(cards[0], SelectCommandId);

            Assert.Equal(new[] { "meow.wav" }, output.SoundFiles);
        }

        private class RecordingSpeech : ISpeechOutput
        {
            public readonly List<string> SoundFiles = new List<string>();

            public void PlaySoundFile(string path, bool loop, bool wait) { SoundFiles.Add(path); }
            public void SpeakSentence(string sentence, bool wait) { }
            public void PlaySentence(string sentence, bool sapiAsReserve, bool wait) { }
            public void StopPlayback() { }
            public void SetVoice(string name) { }
        }
    }
}
