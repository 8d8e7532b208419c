using System.IO;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.PhrasePlugin
{
    public class PhrasePluginTests
    {
        private const string PhraseButtonTypeId = "{18433AF0-F2B0-4b34-BD5A-F6BB5396F158}";
        private const string SelectPhraseId = "{1BC67AE9-D4E7-403f-BD05-99BB3449128A}";
        private const string WriteSelectedPhraseId = "{74B29276-0ADE-4f77-8F2F-AB9CD960EDFE}";

        // Phrase buttons show the user's phrase list; pressing one and running its script
        // (select phrase, write selected phrase) writes that phrase in the message window.
        [Fact]
        public void PhraseButtonsShowTheListAndThePressedOneIsWritten()
        {
            var document = new DisplayDocument();
            document.Display.Pages.Add("Page 1");
            PhraseListCollection lists = document.Application.ActiveUser.UserTools.PhraseListCollection;
            lists.Add("Greetings");
            lists.GetAt(0).Add("Hello");
            lists.GetAt(0).Add("Good bye");
            for (int i = 0; i < 2; i++)
            {
                var button = new DisplayButton { ID = i + 1 };
                button.ButtonType.ButtonTypeID = PhraseButtonTypeId;
                button.ButtonType.ListIndex = i;
                document.Display.ActivePage.DisplayObjects.Add(button);
            }
            string folder = Path.Combine(Path.GetTempPath(), "Tests.PhrasePlugin");
            var dialog = new ScriptDialog();
            // A plug-in list cached by an earlier start would hide a plug-in new in bin/.
            PluginFinder.DeleteAvailablePluginsCache();
            dialog.Initialize(folder, folder);
            dialog.SetSettingsFolder(folder);
            dialog.SetDisplayDocument(document);

            dialog.ClearParameters();
            dialog.UpdateButtonType(PhraseButtonTypeId, 2);
            DisplayButton second = document.Display.GetButtonFromID(2);
            Assert.Equal("Good bye", second.TextObject.Text);

            MessageWindow window = document.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
            window.Clear();
            document.PressedButton = second;
            dialog.ClearExecuteScript();
            dialog.AddCommand(SelectPhraseId);
            dialog.AddCommand(WriteSelectedPhraseId);
            dialog.ExcecuteScript();
            Assert.Equal("Good bye", window.Text);
        }
    }
}
