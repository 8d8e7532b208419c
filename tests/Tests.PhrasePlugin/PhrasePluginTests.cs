using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.PluginBase;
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
        private const string SelectedPhraseListTypeId = "{789C7641-A01D-4269-AE2B-B47C7AD837A3}";
        private const string DeleteSelectedPhraseListId = "{DB92A115-6DDA-444b-A2DA-1C5D1D264663}";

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

        // Deleting the selected phrase list redraws the selected-phrase-list button with the list
        // selected now.
        [Fact]
        public void DeletingTheSelectedListShowsTheNewSelectedList()
        {
            var document = new DisplayDocument();
            document.Display.Pages.Add("Page 1");
            PhraseListCollection lists = document.Application.ActiveUser.UserTools.PhraseListCollection;
            lists.Add("Greetings");
            lists.Add("Food");
            lists.DefaultPhraseList = "Food";
            var button = new DisplayButton { ID = 1 };
            button.ButtonType.ButtonTypeID = SelectedPhraseListTypeId;
            document.Display.ActivePage.DisplayObjects.Add(button);
            IPlugin plugin = new LanriNia.Communicator.PhrasePlugin.PhrasePlugin();
            plugin.SetDisplayDocument(document);
            plugin.UserLoggedIn("User");
            document.Application.Tools.ButtonTypeHandler.UpdateRequested += id =>
            {
                if (id == SelectedPhraseListTypeId) plugin.GetButtonTypeByID(id).UpdateButton(1, new List<IProperty>());
            };
            plugin.GetButtonTypeByID(SelectedPhraseListTypeId).UpdateButton(1, new List<IProperty>());
            Assert.Equal("Food", button.TextObject.Text);

            plugin.GetCommandByID(DeleteSelectedPhraseListId).Execute(new List<IProperty>());
            Assert.Equal("Greetings", button.TextObject.Text);
        }
    }
}
