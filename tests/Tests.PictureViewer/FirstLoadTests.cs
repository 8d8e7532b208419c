using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using LanriNia.Communicator.PictureViewer;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Settings;
using VSCommunicatorLib;
using Xunit;

namespace Tests.PictureViewer
{
    public class FirstLoadTests
    {
        // A user with no watched folders saved: the first library load saves the default ones. Where the registry
        // has no shared pictures folder (no Windows here), that is the user's own Pictures folder, with no error.
        [Fact]
        public void TheFirstLoadWatchesTheUsersPicturesWithoutAnError()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.PictureViewer", Guid.NewGuid().ToString("N"));
            var document = new DisplayDocument();
            document.Application.ActiveUser.SetFolder(UserFolder.Settings, Path.Combine(folder, "Settings"));
            document.Application.ActiveUser.SetFolder(UserFolder.MyWebCam, Directory.CreateDirectory(Path.Combine(folder, "WebCam")).FullName);
            document.Display.Pages.Add("Browser");
            var thumbnail = new DisplayButton { ID = 1 };
            thumbnail.ButtonType.ButtonTypeID = "{45E054D8-9399-453b-8485-DDC72B31F7CB}";
            document.Display.ActivePage.DisplayObjects.Add(thumbnail);
            var plugin = new PictureViewerPlugin();
            plugin.SetDisplayDocument(document);
            plugin.UserLoggedIn("User");

            var dialogs = new List<string>();
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (Application.OpenForms.Count == 0) return;
                    dialogs.Add(Application.OpenForms[Application.OpenForms.Count - 1].Text);
                    Application.OpenForms[Application.OpenForms.Count - 1].Close();
                };
                timer.Start();
                plugin.ButtonTypes.Find(b => b.ID == thumbnail.ButtonType.ButtonTypeID).UpdateButton(1, new List<IProperty>());
            }

            Assert.Empty(dialogs);
            string saved = new XmlSettings(Path.Combine(folder, "Settings", PictureViewerPlugin.SettingsFolder, "user.config")).GetKeyValue("Settings", "WatchDirs", "");
            Assert.Equal(1, saved.Split(new[] { "<string>" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("<string>" + Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "</string>", saved);
            plugin.SetDisplayDocument(null);
            Directory.Delete(folder, true);
        }
    }
}
