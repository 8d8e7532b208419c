using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Application = System.Windows.Forms.Application;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.MusicPlayer
{
    public class MusicPlayerControlTests
    {
        private const string LibraryListButtonTypeId = "{2E643625-9444-4f6f-A7ED-238F772344C7}";
        private const string SongNameButtonTypeId = "{7D276DB4-5284-4a42-86B6-6744FE81BBF6}";
        private const string SongLengthButtonTypeId = "{F5D17596-43D8-44be-9318-9DFC96D3E223}";
        private const string SongTimeButtonTypeId = "{3D4196D8-CD27-4305-85C5-DF3498781015}";
        private const string AddAllSongsId = "{29CA1074-D24A-4c5b-9E1D-5FA7059A79DE}";
        private const string ControlId = "BAD96C41-B6C4-49af-9B32-342CF10ADEF7";

        private readonly DisplayDocument _document = new DisplayDocument();
        private readonly ScriptDialog _dialog = new ScriptDialog();

        private DisplayButton Add(int id, string buttonTypeId, int listIndex = 0)
        {
            var button = new DisplayButton { ID = id };
            button.ButtonType.ButtonTypeID = buttonTypeId;
            button.ButtonType.ListIndex = listIndex;
            _document.Display.ActivePage.DisplayObjects.Add(button);
            return button;
        }

        private void Run(string commandId, string control = null)
        {
            _dialog.ClearExecuteScript();
            _dialog.AddCommand(commandId);
            if (control != null) _dialog.AddCommandProperty("ControlCommand", control);
            _dialog.ExcecuteScript();
        }

        /// <summary>Runs the message loop and draws the button until its text is done or the seconds are up; gives its text.</summary>
        private string Draw(DisplayButton button, Func<string, bool> done = null, double seconds = 20)
        {
            var watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(50);
                _dialog.ClearParameters();
                _dialog.UpdateButtonType(button.ButtonType.ButtonTypeID, button.ID);
            }
            while (done != null && !done(button.TextObject.Text) && watch.Elapsed < TimeSpan.FromSeconds(seconds));
            return button.TextObject.Text;
        }

        // Two tagged MP3s and a WAV of the music folder: add all, play, pause, play again, next, stop.
        [Fact]
        public void PlaysPausesResumesAndStepsThroughTheSongsOfTheMusicFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.MusicPlayer." + Guid.NewGuid().ToString("N"));
            string music = MusicPlayerTests.User(_document, folder);
            WriteMp3(Path.Combine(music, "rain.mp3"), "Rain", "Ann");
            WriteMp3(Path.Combine(music, "sun.mp3"), "Sun", "Bo");
            MusicPlayerTests.WriteWave(Path.Combine(music, "bell.wav"), 5);
            DisplayButton[] library = Enumerable.Range(0, 3).Select(i => Add(1 + i, LibraryListButtonTypeId, i)).ToArray();
            DisplayButton name = Add(4, SongNameButtonTypeId), length = Add(5, SongLengthButtonTypeId), time = Add(6, SongTimeButtonTypeId);
            MusicPlayerTests.LogIn(_dialog, _document, folder);

            Assert.Equal("Rain - Ann", Draw(library[0], t => t != ""));
            Assert.Equal(new[] { "Sun - Bo", "bell.wav - Unknown" }, library.Skip(1).Select(b => Draw(b)));

            Run(AddAllSongsId);
            Assert.Equal("Rain", Draw(name));
            Assert.Equal("00:30", Draw(length));
            Run(ControlId, "0");
            Assert.Equal("00:02", Draw(time, t => t == "00:02"));
            Run(ControlId, "2");
            Assert.Equal("00:02", Draw(time, t => t != "00:02", 1.5));
            // Played again, the song goes on from where it was paused (2 s and a part, a second before the tick).
            Run(ControlId, "0");
            Assert.Contains(Draw(time, t => t != "00:02"), new[] { "00:03", "00:04" });

            Run(ControlId, "1");
            Assert.Equal("00:00", Draw(time));

            Run(ControlId, "3");
            Assert.Equal("Sun", Draw(name, t => t != "Rain"));
            Run(ControlId, "3");
            Assert.Equal("bell.wav", Draw(name, t => t != "Sun"));
            Assert.Equal("00:05", Draw(length));
        }

        // "Add all songs" pressed again and again while the library of a large music folder is read
        // from its cache adds the songs read so far, and shows no error.
        [Fact]
        public void AddingAllSongsWhileTheLibraryLoadsShowsNoError()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.MusicPlayer." + Guid.NewGuid().ToString("N"));
            string music = MusicPlayerTests.User(_document, folder);
            // The cache lists many songs, so it takes a while to read; only the first one is played.
            string[] paths = Enumerable.Range(0, 3000).Select(i => Path.Combine(music, "song" + i + ".wav")).ToArray();
            MusicPlayerTests.WriteWave(paths[0], 30);
            foreach (string path in paths.Skip(1))
            {
                File.WriteAllBytes(path, new byte[0]);
            }
            string cache = Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "DefaultFolder_Plugins", "Music Player")).FullName, "MusicLibrary.xml");
            File.WriteAllText(cache, "<PlayList version=\"3\">" + string.Concat(paths.Select(path => "<Song><Title>" + Path.GetFileName(path)
                + "</Title><Artist>A</Artist><Album>B</Album><Path>" + path + "</Path><length>00:01</length><trackNumber>1</trackNumber></Song>")) + "</PlayList>");
            DateTime written = File.GetLastWriteTimeUtc(cache);
            MusicPlayerTests.LogIn(_dialog, _document, folder);

            var errors = new List<ShownDialog>();
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(1))
            {
                errors.Add(ShownDialog.Of(() => Run(AddAllSongsId)));
            }
            // The built library is saved again; the test ends after that, not during the build.
            while (File.GetLastWriteTimeUtc(cache) == written && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Thread.Sleep(100);
            }
            Directory.Delete(folder, true);
            Assert.All(errors, Assert.Null);
        }

        /// <summary>A silent MP3 of 30.4 s (MPEG-1 layer III frames of 104 bytes, 32 kbit/s), long enough not to end during the test,, with its title and artist tagged.</summary>
        private static void WriteMp3(string path, string title, string artist)
        {
            var frame = new byte[104];
            frame[0] = 0xFF;
            frame[1] = 0xFB;
            frame[2] = 0x10;
            File.WriteAllBytes(path, Enumerable.Repeat(frame, 1170).SelectMany(f => f).ToArray());
            using (var file = TagLib.File.Create(path))
            {
                file.Tag.Title = title;
                file.Tag.Performers = new[] { artist };
                file.Save();
            }
        }
    }
}
