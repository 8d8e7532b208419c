using System;
using System.IO;
using LanriNia.Communicator.PluginHandler;
using LanriNia.Communicator.TextFiles;
using VSCommunicatorLib;
using Xunit;

namespace Tests.TextFiles
{
    public class TextFilesTests
    {
        private const string TextFilesButtonTypeId = "{95F051C8-B049-4c83-8DBD-07A8B5545402}";
        private const string SelectTextFileId = "{C9F3D166-6CFE-44ab-A647-3155A503F6BF}";
        private const string OpenSelectedTextFileId = "{6B74FE0C-922A-4564-8E5D-A96210C16D5F}";
        private const string NewId = "{D85F8111-9F05-4fbc-AABB-97678A81D412}";
        private const string QuitId = "{5BDA1C67-7BF3-468a-AF7E-074F4641B061}";
        private const string TextFileContentId = "{104BCA40-1DEF-4cfa-A3BB-6CCA9189E4E3}";

        // The user's text files are listed on the list buttons; pressing one and running
        // "select text file", "open selected text file" puts its text in the message window.
        // A later command works on the text its own button names.
        [Fact]
        public void PressedTextFileIsListedOpenedAndLeftByEachButtonsOwnText()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.TextFiles");
            string documents = Path.Combine(folder, "Documents");
            Directory.CreateDirectory(Path.Combine(documents, "Text Files"));
            File.WriteAllText(Path.Combine(documents, "Text Files", "Note.txt"), "Hello there");

            var document = new DisplayDocument();
            // A user with the ordinary folders, as every plug-in in bin/ reads its own at login.
            foreach (UserFolder userFolder in Enum.GetValues(typeof(UserFolder)))
            {
                document.Application.ActiveUser.SetFolder(userFolder, Path.Combine(folder, userFolder.ToString()));
            }
            document.Application.ActiveUser.SetFolder(UserFolder.Documents, documents);
            document.Application.ActiveUser.UserInformation.Name = "Test";
            document.Display.Pages.Add("Page 1");
            var button = new DisplayButton { ID = 1 };
            button.ButtonType.ButtonTypeID = TextFilesButtonTypeId;
            document.Display.ActivePage.DisplayObjects.Add(button);
            var dialog = new ScriptDialog();
            // A plug-in list cached by an earlier start would hide a plug-in new in bin/.
            PluginFinder.DeleteAvailablePluginsCache();
            dialog.Initialize(folder, folder);
            dialog.SetSettingsFolder(folder);
            dialog.SetDisplayDocument(document);
            dialog.UserLoggedIn("Test", document);

            dialog.ClearParameters();
            dialog.UpdateButtonType(TextFilesButtonTypeId, 1);
            Assert.Equal("Note", button.TextObject.Text);

            document.PressedButton = button;
            dialog.ClearExecuteScript();
            dialog.AddCommand(SelectTextFileId);
            dialog.AddCommand(OpenSelectedTextFileId);
            dialog.AddCommandProperty("ConnectedMessageWindow", "0");
            dialog.ExcecuteScript();
            Assert.Equal("Hello there", document.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text);

            // "New" on a button for the text file variable empties that variable, not the message window.
            dialog.ClearExecuteScript();
            dialog.AddCommand(NewId);
            dialog.AddCommandProperty("ConnectedMessageWindow", "1");
            dialog.AddCommandProperty("askforsave", "False");
            dialog.ExcecuteScript();
            Assert.Equal("Hello there", document.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text);

            // Opened into the variable and changed there, the file is quit without the question
            // that this New button turned off.
            dialog.ClearExecuteScript();
            dialog.AddCommand(SelectTextFileId);
            dialog.AddCommand(OpenSelectedTextFileId);
            dialog.AddCommandProperty("ConnectedMessageWindow", "1");
            dialog.ExcecuteScript();
            dialog.PutContentIntoVariable(TextFileContentId, "Hello there, all");
            dialog.ClearExecuteScript();
            dialog.AddCommand(QuitId);
            dialog.ExcecuteScript();
            Assert.Equal("", dialog.GetContentFromVariable(TextFileContentId));
        }

        private static ViewTextFilesHandler ViewOfFiles(string test, params string[] names)
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.TextFiles", test) + Path.DirectorySeparatorChar;
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            foreach (string name in names) File.WriteAllText(folder + name + ".txt", name);
            TextFilesPlugin.TextFilesPath = folder;
            return new ViewTextFilesHandler();
        }

        // A file saved while another is selected rebuilds the list; the selection stays on that file.
        [Fact]
        public void SelectionStaysOnTheFileWhenANewFileIsSaved()
        {
            var view = ViewOfFiles("Rebuild", "C", "B", "A");
            view.GetTextFiles();
            view.OpenTextFile(0);
            File.WriteAllText(TextFilesPlugin.TextFilesPath + "D.txt", "D");
            view.OnTextFileChange(TextFilesPlugin.TextFilesPath + "D.txt", "D");
            Assert.Equal(view.SelectedFileName, view.GetTextFiles()[view.SelectedFileIndex]);
        }

        // Scrolling to the selected file shows the page (three buttons) that holds it.
        [Fact]
        public void ScrollToSelectedFileShowsItsPage()
        {
            var view = ViewOfFiles("Scroll", "A", "B", "C", "D", "E", "F", "G", "H");
            view.GetTextFiles();
            view.OpenTextFile(7);
            view.ScrollTextFilesToSelectedFile(3);
            Assert.Equal(6, view.TextFileScrollOffset);
        }
    }
}
