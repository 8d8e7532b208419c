using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.WebCamPlugin
{
    // The webcam settings dialog (the host's configure) and the select-webcam command's dialog show the
    // texts their .resx gives them.
    public class WebCamDialogTests
    {
        [Fact]
        public void SettingsAndSelectWebCamDialogsShowTheirTexts()
        {
            var document = new DisplayDocument();
            document.Application.Tools.WebCam.AddDevice("Front camera", "usb#front");
            IPlugin plugin = new LanriNia.Communicator.WebCamPlugin.WebCamPlugin();
            plugin.SetDisplayDocument(document);

            ShownDialog settings = ShownDialog.Configure(plugin);
            Assert.Equal(plugin.ConfigureText, settings.Title);
            Assert.Empty(settings.Blank);
            ShownDialog select = ShownDialog.CommandProperties(plugin.GetCommandByID("{9552EFB6-F271-460a-9196-7D0C731BB17F}"));
            Assert.Contains("By name:", select.Texts);
            Assert.Empty(select.Blank);
        }
    }
}
