using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Application = System.Windows.Forms.Application;
using LanriNia.Communicator.PictureViewer;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Settings;
using VSCommunicatorLib;
using Xunit;

namespace Tests.PictureViewer
{
    // The plug-in as the plug-in handler (040) joins it: created, handed the host's document, the user logs in;
    // the thumbnails of a browser page show the pictures of the user's picture folder, and pressing one shows
    // it in the viewer.
    public class PictureViewerTests
    {
        const string Thumbnail = "{45E054D8-9399-453b-8485-DDC72B31F7CB}";
        const string Viewer = "{98A40DE4-F4B7-41e8-B24E-E8A405C3258B}";
        const string SelectThumbnail = "{BD300CE4-ABC8-4abc-9ADF-962EB8638979}";

        [Fact]
        public void ThumbnailsShowTheWatchedFolderAndAPressedOneGoesToTheViewer()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.PictureViewer", Guid.NewGuid().ToString("N"));
            string pictures = Path.Combine(folder, "Pictures");
            Directory.CreateDirectory(pictures);
            foreach (string name in new[] { "a.png", "b.png" })
            {
                using (var bitmap = new Bitmap(4, 4)) bitmap.Save(Path.Combine(pictures, name));
            }
            // The user's settings of the plug-in (its user.config) name the folder it watches.
            string settings = Path.Combine(folder, "Settings");
            string pluginSettings = settings + "\\" + PictureViewerPlugin.SettingsFolder + "\\";
            Directory.CreateDirectory(pluginSettings);
            var config = new XmlSettings(pluginSettings + "user.config");
            config.SetKeyValue("Settings", "WatchDirs", "<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><string>" + pictures + "</string></ArrayOfString>");
            config.Save();

            var document = new DisplayDocument();
            document.Application.ActiveUser.SetFolder(UserFolder.Settings, settings);
            document.Application.ActiveUser.SetFolder(UserFolder.MyWebCam, Directory.CreateDirectory(Path.Combine(folder, "WebCam")).FullName);
            document.Display.Pages.Add("Browser");
            var buttons = Enumerable.Range(0, 4).Select(i => new DisplayButton { ID = i + 1 }).ToList();
            for (int i = 0; i < 3; i++)
            {
                buttons[i].ButtonType.ButtonTypeID = Thumbnail;
                buttons[i].ButtonType.ListIndex = i;
            }
            buttons[3].ButtonType.ButtonTypeID = Viewer;
            buttons.ForEach(b => document.Display.ActivePage.DisplayObjects.Add(b));

            var plugin = new PictureViewerPlugin();
            plugin.SetDisplayDocument(document);
            plugin.UserLoggedIn("User");
            Func<string, int, string> draw = (type, id) =>
            {
                plugin.ButtonTypes.Single(b => b.ID == type).UpdateButton(id, new List<IProperty>());
                DisplayButton button = document.Display.GetButtonFromID(id);
                return button.Visible ? button.PictureFileName : null;
            };

            // The library is built on a thread of its own; the thumbnails show it once it is there.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (draw(Thumbnail, 2) == null && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            Assert.Equal(new[] { Path.Combine(pictures, "a.png"), Path.Combine(pictures, "b.png"), null },
                buttons.Take(3).Select(b => draw(Thumbnail, b.ID)).ToArray());

            document.PressedButton = buttons[1];
            plugin.Commands.Single(c => c.ID == SelectThumbnail).Execute(new List<IProperty>());
            Assert.Equal(Path.Combine(pictures, "b.png"), draw(Viewer, 4));

            plugin.SetDisplayDocument(null);
            Directory.Delete(folder, true);
        }
    }
}
