using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.MyRecordedSounds;
using Xunit;

namespace Tests.MyRecordedSounds
{
    /// <summary>
    /// The dialogs as the host opens them through MyRecordedSoundsHandler; a timer on the test
    /// thread plays the user's part while the dialog runs.
    /// </summary>
    public class MyRecordedSoundsHandlerTests : IDisposable
    {
        private const int DefaultDevice = (int)OutputDeviceType.Default;
        private const int Center = (int)OutputDeviceBalance.Center;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "RecordedSounds-" + Guid.NewGuid().ToString("N"));
        private static readonly HashSet<Form> Seen = new HashSet<Form>();

        public void Dispose()
        {
            // The closed dialogs would be left to their finalizers, which fail under Mono as it
            // shuts down and their fonts are already gone: dispose them now.
            foreach (var form in Seen)
                form.Dispose();
            Seen.Clear();
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Runs each step at a tick once the one before it has returned true. A step that opens a
        /// modal dialog returns only when it closes; the ticks go on meanwhile with the next steps.
        /// </summary>
        private static void User(params Func<bool>[] steps)
        {
            Application.DoEvents();
            Next(new LinkedList<Func<bool>>(steps));
        }

        /// <summary>
        /// A running timer does not tick again until its tick returns, so each tick first starts
        /// the timer for the steps after it.
        /// </summary>
        private static void Next(LinkedList<Func<bool>> pending)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                Seen.UnionWith(Application.OpenForms.Cast<Form>());
                if (pending.Count == 0)
                    return;
                var step = pending.First.Value;
                pending.RemoveFirst();
                Next(pending);
                if (!step())
                    pending.AddFirst(step);
            };
            timer.Start();
        }

        private static T Top<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        private static TControl Find<TControl>(Control parent, string name) where TControl : Control
        {
            return parent == null ? null : parent.Controls.Find(name, true).OfType<TControl>().FirstOrDefault(c => c.Visible || name == "listBox1");
        }

        private static bool Click(Control parent, string name)
        {
            var button = Find<Button>(parent, name);
            if (button == null || !button.Enabled)
                return false;
            button.PerformClick();
            return true;
        }

        private static Func<bool> Wait(int milliseconds)
        {
            DateTime? end = null;
            return () =>
            {
                end = end ?? DateTime.Now.AddMilliseconds(milliseconds);
                return DateTime.Now >= end;
            };
        }

        [Fact]
        public void RecordsANewSoundUnderItsCodedNameAndTheLibraryFindsIt()
        {
            User(
                () => Click(Top<RecordNewSound>(), "_recordButton"),
                Wait(700),
                () => Click(Top<RecordNewSound>(), "_recordButton"),
                () => Click(Top<RecordNewSound>(), "_finishButton"));
            new MyRecordedSoundsHandler().ShowRecordNewSoundDialog(_folder, "Yes/No?", "", DefaultDevice, Center);

            var file = Path.Combine(_folder, "Yes&sol;No&quest;.wav");
            Assert.True(File.Exists(file));
            // 44100 Hz mono 16 bit: 0.7 s of recording is about 62 kB.
            Assert.InRange(new FileInfo(file).Length, 40000, 200000);

            var audio = new AudioHandler();
            audio.AddSoundLibrary("mine", _folder);
            Assert.Equal(file, audio.GetSoundPath("mine", "yes/no?"));
        }

        // The wizard opened to record a sound anew that the library has: its recording page shows
        // the sound's length and plays it.
        [Fact]
        public void RecordingPageOfAnExistingSoundShowsItsLengthAndPlaysIt()
        {
            Directory.CreateDirectory(_folder);
            WriteWave(Path.Combine(_folder, "Hello&colon; you.wav"), 1.0);
            string length = null;
            var played = false;

            User(
                () =>
                {
                    length = Find<TextBox>(Top<RecordNewSound>(), "_soundLengthTextBox").Text;
                    played = Click(Top<RecordNewSound>(), "_playButton");
                    return true;
                },
                () => Click(Top<RecordNewSound>(), "_cancelButton"));
            new MyRecordedSoundsHandler().ShowRecordNewSoundDialog(_folder, "Hello: you", "", DefaultDevice, Center);

            Assert.Contains("00:01", length);
            Assert.True(played);
        }

        [Fact]
        public void LibraryDialogListsRenamesPlaysAndDeletes()
        {
            Directory.CreateDirectory(_folder);
            WriteWave(Path.Combine(_folder, "Hello&colon; you.wav"), 1.0);
            WriteWave(Path.Combine(_folder, "Bye.wav"), 0.5);
            var shown = new List<string>();
            var played = false;

            User(
                () =>
                {
                    var list = Find<ListBox>(Top<SoundsLibraryDialog>(), "listBox1");
                    if (list == null || list.Items.Count == 0)
                        return false;
                    shown.AddRange(list.Items.Cast<object>().Select(list.GetItemText));
                    list.SelectedIndex = shown.IndexOf("Hello: you");
                    return true;
                },
                () => Click(Top<SoundsLibraryDialog>(), "_playButton"),
                () =>
                {
                    played = Find<Button>(Top<SoundsLibraryDialog>(), "_playButton").Text == "Stop";
                    return Click(Top<SoundsLibraryDialog>(), "_playButton");
                },
                () => Click(Top<SoundsLibraryDialog>(), "_renameButton"),
                () =>
                {
                    var rename = Top<RenameDialog>();
                    if (rename == null)
                        return false;
                    rename._newNameTextBox.Text = "Hi: you";
                    return Click(rename, "_okButton");
                },
                // The refilled list selects its first sound again: "Bye" is deleted.
                () => Top<RenameDialog>() == null && Click(Top<SoundsLibraryDialog>(), "_deleteSoundButton"),
                () =>
                {
                    // The confirmation box: answer Yes.
                    var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => !(f is SoundsLibraryDialog));
                    var yes = box == null ? null : box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
                    if (yes == null)
                        return false;
                    yes.PerformClick();
                    return true;
                },
                () => Application.OpenForms.Count == 1 && Click(Top<SoundsLibraryDialog>(), "_closeButton"));
            new MyRecordedSoundsHandler().ShowMyRecordedSoundsDialog(_folder, "", DefaultDevice, Center);

            Assert.Equal(new[] { "Bye", "Hello: you" }, shown);
            Assert.True(played);
            Assert.Equal(new[] { "Hi&colon; you.wav" }, Directory.GetFiles(_folder).Select(Path.GetFileName));
        }

        private static void WriteWave(string path, double seconds)
        {
            const int rate = 8000;
            var data = new byte[(int)(rate * seconds)];
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write("RIFF".ToCharArray());
                writer.Write(36 + data.Length);
                writer.Write("WAVEfmt ".ToCharArray());
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(rate);
                writer.Write(rate);
                writer.Write((short)1);
                writer.Write((short)8);
                writer.Write("data".ToCharArray());
                writer.Write(data.Length);
                writer.Write(data);
            }
        }
    }
}
