using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.WebCamPlugin
{
    // The webcam plug-in as the plug-in handler joins it: the host's cameras listed on list buttons,
    // one picked by pressing its button, and the webcam button showing that camera's picture.
    public class WebCamPluginTests
    {
        const string ListButtonType = "{F5FDD39E-61B9-4c93-B376-8A817B8B05AF}";
        const string WebCamButtonType = "{D2F69C8D-E8F7-4fa6-BBAB-4C463C2578F7}";
        const string SelectWebCamCommand = "{9552EFB6-F271-460a-9196-7D0C731BB17F}";

        [Fact]
        public void CamerasAreListedThePressedOneIsChosenAndTheWebCamButtonShowsIt()
        {
            var document = new DisplayDocument();
            document.Application.ActiveUser.SetFolder(UserFolder.MyWebCam, Path.Combine(Path.GetTempPath(), "Tests.WebCamPlugin"));
            WebCam webCam = document.Application.Tools.WebCam;
            webCam.AddDevice("Front camera", "usb#front");
            webCam.AddDevice("Back camera", "usb#back");
            document.Display.ActivePage = document.Display.Pages.Add("Camera");
            for (int id = 1; id <= 4; id++)
            {
                var button = new DisplayButton { ID = id };
                button.ButtonType.ButtonTypeID = id < 4 ? ListButtonType : WebCamButtonType;
                button.ButtonType.ListIndex = id - 1;
                document.Display.ActivePage.DisplayObjects.Add(button);
            }
            IPlugin plugin = new LanriNia.Communicator.WebCamPlugin.WebCamPlugin();
            plugin.SetDisplayDocument(document);
            plugin.UserLoggedIn("User");

            foreach (int id in new[] { 1, 2, 3 }) plugin.GetButtonTypeByID(ListButtonType).UpdateButton(id, new List<IProperty>());
            Assert.Equal("Front camera|Back camera|-", string.Join("|", new[] { 1, 2, 3 }
                .Select(id => document.Display.GetButtonFromID(id)).Select(b => b.Visible ? b.TextObject.Text : "-")));

            document.PressedButton = document.Display.GetButtonFromID(2);
            plugin.GetCommandByID(SelectWebCamCommand).Execute(new List<IProperty>());
            Assert.True(webCam.IsTheSelectedWebCam(1));

            // The chosen camera is kept in the user's settings: the webcam button brings it back.
            webCam.ChangeActiveWebCam(0);
            plugin.GetButtonTypeByID(WebCamButtonType).UpdateButton(4, new List<IProperty>());
            Assert.True(webCam.IsShowingWebCam());
            Assert.Same(document.Display.GetButtonFromID(4), webCam.PreviewButton);
            Assert.True(webCam.IsTheSelectedWebCam(1));
        }

        [Fact]
        public void ButtonSetupKeepsTheButtonsFixedCamera()
        {
            var document = new DisplayDocument();
            document.Application.Tools.WebCam.AddDevice("Front camera", "usb#front");
            document.Application.Tools.WebCam.AddDevice("Back camera", "usb#back");
            IPlugin plugin = new LanriNia.Communicator.WebCamPlugin.WebCamPlugin();
            plugin.SetDisplayDocument(document);
            IPluginButtonType buttonType = plugin.GetButtonTypeByID(WebCamButtonType);

            using (var form = new Form())
            {
                form.Controls.Add(buttonType.StartEdit(new List<IProperty> { new PropertyClass("deviceIndexProperty", "usb#back") }));
                form.Show();
                Assert.Equal("usb#back", buttonType.StopEdit().Single().Value);
            }
        }
    }
}
