using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanriNia.Communicator.PictureViewer;
using LanriNia.Communicator.Utilities.Settings;
using VSCommunicatorLib;
using Xunit;

namespace Tests.ContactsPlugin
{
    // A new contact's picture chosen in the Picture Viewer (014), handed on by the file chooser popup (058):
    // the plug-ins as the ScriptDialog joins them.
    public class PictureForContactTests
    {
        const string Thumbnail = "{45E054D8-9399-453b-8485-DDC72B31F7CB}";
        const string EditedInformationLabel = "{AE2F8302-AD5F-4AD8-9321-1C37B6B5BE5C}";
        const string SelectThumbnail = "{BD300CE4-ABC8-4abc-9ADF-962EB8638979}";
        const string AddNewContact = "{27E19C31-F4F5-450D-8F12-412E31D723DD}";
        const string OpenFileChooser = "{726BE4CF-B918-469B-8FFA-ACF802CBFFE4}";
        const string ChoosePictureForContact = "{5DD09D89-B12E-48A2-A68D-CD8DB81385DA}";
        const string PictureFromPictureViewerChosen = "{3A959358-FF0D-489B-9014-B19102FB3BD1}";

        [Fact]
        public void APictureChosenInThePictureViewerBecomesTheNewContactsPicture()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.ContactsPlugin", Guid.NewGuid().ToString("N"));
            string pictures = Directory.CreateDirectory(Path.Combine(folder, "Pictures")).FullName;
            string picture = Path.Combine(pictures, "anna.png");
            using (var bitmap = new Bitmap(4, 4)) bitmap.Save(picture);
            var host = new PluginHost("Contacts");
            foreach (UserFolder userFolder in Enum.GetValues(typeof(UserFolder)))
            {
                host.Document.Application.ActiveUser.SetFolder(userFolder, Directory.CreateDirectory(Path.Combine(folder, userFolder.ToString())).FullName);
            }
            // The Picture Viewer's settings of the user (its user.config) name the folder it watches.
            string pluginSettings = host.Document.Application.ActiveUser.GetDefaultFolder(UserFolder.Settings) + "\\" + PictureViewerPlugin.SettingsFolder + "\\";
            Directory.CreateDirectory(pluginSettings);
            var config = new XmlSettings(pluginSettings + "user.config");
            config.SetKeyValue("Settings", "WatchDirs", "<?xml version=\"1.0\" encoding=\"utf-16\"?><ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><string>" + pictures + "</string></ArrayOfString>");
            config.Save();
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) => System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
                timer.Start();
                host.ScriptDialog.UserLoggedIn("Anna", host.Document);
            }
            DisplayButton thumbnail = host.AddButton(Thumbnail);
            DisplayButton contactPicture = host.AddButton(EditedInformationLabel);
            // The library is built on a thread of its own; the thumbnail shows it once it is there.
            for (DateTime end = DateTime.Now.AddSeconds(20); thumbnail.PictureFileName != picture && DateTime.Now < end; System.Windows.Forms.Application.DoEvents())
            {
                host.Draw(thumbnail);
            }

            host.Press(thumbnail, SelectThumbnail, AddNewContact, OpenFileChooser, ChoosePictureForContact, PictureFromPictureViewerChosen);
            host.ScriptDialog.ClearParameters();
            host.ScriptDialog.AddParameter("EditedInformationLabel", "4");
            host.ScriptDialog.UpdateButtonType(EditedInformationLabel, contactPicture.ID);

            Assert.Equal(picture, contactPicture.PictureFileName);
            Assert.Empty(host.Dialogs);
        }
    }
}
