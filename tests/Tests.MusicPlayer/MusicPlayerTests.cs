using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Application = System.Windows.Forms.Application;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.MusicPlayer
{
    public class MusicPlayerTests
    {
        private const string LibraryListButtonTypeId = "{2E643625-9444-4f6f-A7ED-238F772344C7}";
        private const string SongNameButtonTypeId = "{7D276DB4-5284-4a42-86B6-6744FE81BBF6}";
        private const string ClickToPlayId = "{3F665407-7CA2-4bae-B3D2-A97E17CCC622}";
        private const string PlayListButtonTypeId = "{D5C1C907-6ABD-413c-8670-5255EA652D0E}";
        private const string ClickToAddId = "{72A47CB7-4358-45eb-AA44-3E4DC659187F}";

        private readonly DisplayDocument _document = new DisplayDocument();
        private readonly ScriptDialog _dialog = new ScriptDialog();
        private readonly DisplayButton _listButton = new DisplayButton { ID = 1 };

        // The songs of the user's music folder are listed (title - artist) on the library buttons.
        public MusicPlayerTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.MusicPlayer." + Guid.NewGuid().ToString("N"));
            WriteWave(Path.Combine(User(_document, folder), "Song.wav"), 30);
            _listButton.ButtonType.ButtonTypeID = LibraryListButtonTypeId;
            _document.Display.ActivePage.DisplayObjects.Add(_listButton);
            LogIn(_dialog, _document, folder);

            // The library is built in the background: the list button is drawn until it shows the song.
            var watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(100);
                _dialog.ClearParameters();
                _dialog.UpdateButtonType(LibraryListButtonTypeId, 1);
            }
            while (_listButton.TextObject.Text != "Song.wav - Unknown" && watch.Elapsed < TimeSpan.FromSeconds(20));
            Assert.Equal("Song.wav - Unknown", _listButton.TextObject.Text);
        }

        private DisplayButton Press(string commandId, string buttonTypeId)
        {
            var button = new DisplayButton { ID = 2 };
            button.ButtonType.ButtonTypeID = buttonTypeId;
            _document.Display.ActivePage.DisplayObjects.Add(button);
            _document.PressedButton = _listButton;
            _dialog.ClearExecuteScript();
            _dialog.AddCommand(commandId);
            _dialog.ExcecuteScript();
            Application.DoEvents();
            _dialog.ClearParameters();
            _dialog.UpdateButtonType(buttonTypeId, 2);
            return button;
        }

        // Pressing a library song with "click to play" plays it, and the song name button shows it.
        [Fact]
        public void ClickToPlayPlaysTheSong()
        {
            Assert.Equal("Song.wav", Press(ClickToPlayId, SongNameButtonTypeId).TextObject.Text);
        }

        // Pressing a library song with "click to add" puts it on the play list.
        [Fact]
        public void ClickToAddPutsTheSongOnThePlayList()
        {
            Assert.Equal("Song.wav", Press(ClickToAddId, PlayListButtonTypeId).TextObject.Text);
        }

        /// <summary>The user "Test", whose folders are in the folder, with the page "Page 1"; gives the user's
        /// music folder (the personal music folder, as the system names it, is the default music folder).</summary>
        internal static string User(DisplayDocument document, string folder)
        {
            string music = Directory.CreateDirectory(Path.Combine(folder, "Music")).FullName;
            string xdg = Directory.CreateDirectory(Path.Combine(folder, "xdg")).FullName;
            File.WriteAllText(Path.Combine(xdg, "user-dirs.dirs"), "XDG_MUSIC_DIR=\"" + music + "\"\n");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdg);
            foreach (UserFolder userFolder in Enum.GetValues(typeof(UserFolder)))
            {
                document.Application.ActiveUser.SetFolder(userFolder, Path.Combine(folder, userFolder.ToString()));
            }
            document.Application.ActiveUser.UserInformation.Name = "Test";
            document.Display.Pages.Add("Page 1");
            return music;
        }

        /// <summary>The host loads the plug-ins and logs the user in.</summary>
        internal static void LogIn(ScriptDialog dialog, DisplayDocument document, string folder)
        {
            PluginFinder.DeleteAvailablePluginsCache();
            dialog.Initialize(folder, folder);
            dialog.SetSettingsFolder(folder);
            dialog.SetDisplayDocument(document);
            dialog.UserLoggedIn("Test", document);
        }

        /// <summary>A silent mono 8 kHz 8-bit WAV of the given length.</summary>
        internal static void WriteWave(string path, int seconds)
        {
            int data = 8000 * seconds;
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(36 + data);
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(8000);
                writer.Write(8000);
                writer.Write((short)1);
                writer.Write((short)8);
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write(data);
                writer.Write(new byte[data]);
            }
        }
    }
}
