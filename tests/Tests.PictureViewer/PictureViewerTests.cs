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

        const string ThumbnailScrollInfo = "{C9C928C7-CE0B-4fdd-B294-6AD41F814177}";
        const string AlbumSelectedIndex = "{CAFA51DB-2AA4-443d-BA0E-90CE36300CB5}";
        const string BeginCreateNewAlbum = "{52AC24C3-2ACE-466f-9964-479C6E5718A3}";
        const string AcceptAlbumName = "{F4A6F8DD-0EB6-4e19-906A-EC8B7A5C1ABB}";
        const string InsertSelectedToAlbum = "{C1523E67-827B-453c-AF2F-7F8782F63EDA}";
        const string AlbumPictureAdded = "{321BF59C-6DE0-44cc-9C82-B53F282133CF}";
        const string AlbumPictureCreated = "{6A168856-09EA-403d-8A58-3B7CF1238FD1}";
        const string ChangeViewMode = "{56288EFC-EAF9-42dd-94A6-CAD6F9ABB7E7}";
        const string LatelyAddedFilter = "{0BD2EB33-AB82-4b26-AF68-72A179C79D5E}";

        readonly string folder = Path.Combine(Path.GetTempPath(), "Tests.PictureViewer", Guid.NewGuid().ToString("N"));
        readonly DisplayDocument document = new DisplayDocument();
        readonly PictureViewerPlugin plugin = new PictureViewerPlugin();
        List<DisplayButton> buttons;

        /// <summary>
        /// The user's picture folder holds a.png and b.png; the browser page has three thumbnails (ids 1-3)
        /// and a button of each of the other types (ids 4...); the user logs in and the library is loaded.
        /// </summary>
        string OpenBrowser(params string[] otherTypes)
        {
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

            document.Application.ActiveUser.SetFolder(UserFolder.Settings, settings);
            document.Application.ActiveUser.SetFolder(UserFolder.MyWebCam, Directory.CreateDirectory(Path.Combine(folder, "WebCam")).FullName);
            document.Display.Pages.Add("Browser");
            string[] types = new[] { Thumbnail, Thumbnail, Thumbnail }.Concat(otherTypes).ToArray();
            buttons = types.Select((type, i) => new DisplayButton { ID = i + 1 }).ToList();
            for (int i = 0; i < types.Length; i++)
            {
                buttons[i].ButtonType.ButtonTypeID = types[i];
                buttons[i].ButtonType.ListIndex = i < 3 ? i : 0;
                document.Display.ActivePage.DisplayObjects.Add(buttons[i]);
            }

            plugin.SetDisplayDocument(document);
            plugin.UserLoggedIn("User");
            // The library is built on a thread of its own; the thumbnails show it once it is there.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (string.IsNullOrEmpty(Draw(Thumbnail, 2)) && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            return pictures;
        }

        /// <summary>Draws the button; the picture it shows, null when hidden.</summary>
        string Draw(string type, int id)
        {
            plugin.ButtonTypes.Single(b => b.ID == type).UpdateButton(id, new List<IProperty>());
            DisplayButton button = document.Display.GetButtonFromID(id);
            return button.Visible ? button.PictureFileName : null;
        }

        void Run(string commandId)
        {
            plugin.Commands.Single(c => c.ID == commandId).Execute(new List<IProperty>());
        }

        void Close()
        {
            plugin.SetDisplayDocument(null);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ThumbnailsShowTheWatchedFolderAndAPressedOneGoesToTheViewer()
        {
            string pictures = OpenBrowser(Viewer);
            Assert.Equal(new[] { Path.Combine(pictures, "a.png"), Path.Combine(pictures, "b.png"), null },
                buttons.Take(3).Select(b => Draw(Thumbnail, b.ID)).ToArray());

            document.PressedButton = buttons[1];
            Run(SelectThumbnail);
            Assert.Equal(Path.Combine(pictures, "b.png"), Draw(Viewer, 4));
            Close();
        }

        // The thumbnails' scroll info tells which pictures the slots show, of how many; the selected-album info
        // tells the place of the album's selected picture, of how many (a picture put in an album is selected).
        [Fact]
        public void InfoButtonsShowTheThumbnailRangeAndTheAlbumsPictureCount()
        {
            OpenBrowser(ThumbnailScrollInfo, AlbumSelectedIndex);
            // The library tells its new size on its timer's ticks: messages are let through until it has.
            DateTime end = DateTime.Now.AddSeconds(20);
            do
            {
                Application.DoEvents();
                Draw(ThumbnailScrollInfo, 4);
            }
            while (buttons[3].TextObject.Text != "1 - 2 of 2" && DateTime.Now < end);
            Run(BeginCreateNewAlbum);
            Run(AcceptAlbumName);
            document.PressedButton = buttons[1];
            Run(SelectThumbnail);
            Run(InsertSelectedToAlbum);
            Draw(AlbumSelectedIndex, 5);

            Assert.Equal(new[] { "1 - 2 of 2", "1 of 1" }, buttons.Skip(3).Select(b => b.TextObject.Text));
            Close();
        }

        // The album holds a and b, b is its selected picture: the added and created dates of b (list index 1)
        // are drawn highlighted (the default grey background), those of a are not.
        [Fact]
        public void TheAlbumsDateListsHighlightTheSelectedPicture()
        {
            OpenBrowser(AlbumPictureAdded, AlbumPictureAdded, AlbumPictureCreated, AlbumPictureCreated);
            buttons[4].ButtonType.ListIndex = buttons[6].ButtonType.ListIndex = 1;
            Run(BeginCreateNewAlbum);
            Run(AcceptAlbumName);
            foreach (DisplayButton thumbnail in buttons.Take(2))
            {
                document.PressedButton = thumbnail;
                Run(SelectThumbnail);
                Run(InsertSelectedToAlbum);
            }
            foreach (DisplayButton button in buttons.Skip(3))
            {
                Draw(button.ButtonType.ButtonTypeID, button.ID);
            }

            int grey = ColorTranslator.ToWin32(Color.Gray);
            Assert.Equal(new[] { false, true, false, true }, buttons.Skip(3).Select(b => b.BackgroundColor == grey));
            Close();
        }

        // A large picture folder is scanned on the builder thread while the user presses thumbnails again and
        // again: no press fails.
        [Fact]
        public void PressingThumbnailsWhileALargeLibraryIsBuiltShowsNoError()
        {
            string pictures = Directory.CreateDirectory(Path.Combine(folder, "Pictures")).FullName;
            foreach (int i in Enumerable.Range(0, 3000))
            {
                System.IO.File.WriteAllBytes(Path.Combine(pictures, "p" + i + ".jpg"), new byte[0]);
            }
            OpenBrowser(Viewer);
            string cache = Path.Combine(folder, "Settings", PictureViewerPlugin.SettingsFolder, "PictureLibrary.txt");

            // The library is saved once it is built; then the viewer shows a picture, and the library's
            // handlers, on the builder thread, are given a moment to end before the page closes.
            var errors = new List<Exception>();
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!System.IO.File.Exists(cache) && DateTime.Now < end)
            {
                document.PressedButton = buttons[errors.Count % 3];
                errors.Add(Record.Exception(() => Run(SelectThumbnail)));
            }
            while (Draw(Viewer, 4) == null && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            System.Threading.Thread.Sleep(1000);
            Close();
            Assert.All(errors, Assert.Null);
        }

        // a and b were added at the same moment (the library's cache holds their added time): in the lately
        // added view, pressing b's thumbnail shows b in the viewer.
        [Fact]
        public void APressedPictureOfTheLatelyAddedViewGoesToTheViewer()
        {
            string pictures = Path.Combine(folder, "Pictures");
            string added = DateTime.Now.Ticks.ToString();
            Directory.CreateDirectory(Path.Combine(folder, "Settings", PictureViewerPlugin.SettingsFolder));
            System.IO.File.WriteAllLines(Path.Combine(folder, "Settings", PictureViewerPlugin.SettingsFolder, "PictureLibrary.txt"), new[]
                { "2", Path.Combine(pictures, "a.png"), added, added, "1", "", Path.Combine(pictures, "b.png"), added, added, "1", "" });
            OpenBrowser(Viewer);
            // The viewer is filled once the library has loaded.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (Draw(Viewer, 4) == null && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            plugin.Commands.Single(c => c.ID == ChangeViewMode).Execute(new List<IProperty> { new PropertyClass("FilterID", LatelyAddedFilter) });

            document.PressedButton = buttons[1];
            Run(SelectThumbnail);
            Assert.Equal(Path.Combine(pictures, "b.png"), Draw(Viewer, 4));
            Close();
        }
    }
}
