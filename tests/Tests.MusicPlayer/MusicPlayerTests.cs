using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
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

        // The songs of the user's music folder are listed (title - artist) on the library buttons; pressing one
        // with "click to play" plays it, and the song name button shows it.
        [Fact]
        public void SongOfTheMusicFolderIsListedAndPlayed()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.MusicPlayer." + Guid.NewGuid().ToString("N"));
            string music = Path.Combine(folder, "Music");
            Directory.CreateDirectory(music);
            WriteWave(Path.Combine(music, "Song.wav"), 30);
            // The personal music folder, as the system names it, is the default music folder.
            string xdg = Path.Combine(folder, "xdg");
            Directory.CreateDirectory(xdg);
            File.WriteAllText(Path.Combine(xdg, "user-dirs.dirs"), "XDG_MUSIC_DIR=\"" + music + "\"\n");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdg);

            var document = new DisplayDocument();
            foreach (UserFolder userFolder in Enum.GetValues(typeof(UserFolder)))
            {
                document.Application.ActiveUser.SetFolder(userFolder, Path.Combine(folder, userFolder.ToString()));
            }
            document.Application.ActiveUser.UserInformation.Name = "Test";
            document.Display.Pages.Add("Page 1");
            var listButton = new DisplayButton { ID = 1 };
            listButton.ButtonType.ButtonTypeID = LibraryListButtonTypeId;
            document.Display.ActivePage.DisplayObjects.Add(listButton);
            var nameButton = new DisplayButton { ID = 2 };
            nameButton.ButtonType.ButtonTypeID = SongNameButtonTypeId;
            document.Display.ActivePage.DisplayObjects.Add(nameButton);
            var dialog = new ScriptDialog();
            PluginFinder.DeleteAvailablePluginsCache();
            dialog.Initialize(folder, folder);
            dialog.SetSettingsFolder(folder);
            dialog.SetDisplayDocument(document);
            dialog.UserLoggedIn("Test", document);

            // The library is built in the background: the list button is drawn until it shows the song.
            var watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(100);
                dialog.ClearParameters();
                dialog.UpdateButtonType(LibraryListButtonTypeId, 1);
            }
            while (listButton.TextObject.Text != "Song.wav - Unknown" && watch.Elapsed < TimeSpan.FromSeconds(20));
            Assert.Equal("Song.wav - Unknown", listButton.TextObject.Text);

            document.PressedButton = listButton;
            dialog.ClearExecuteScript();
            dialog.AddCommand(ClickToPlayId);
            dialog.ExcecuteScript();
            Application.DoEvents();
            dialog.ClearParameters();
            dialog.UpdateButtonType(SongNameButtonTypeId, 2);
            Assert.Equal("Song.wav", nameButton.TextObject.Text);
        }

        /// <summary>A silent mono 8 kHz 8-bit WAV of the given length.</summary>
        private static void WriteWave(string path, int seconds)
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
