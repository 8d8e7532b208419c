using LanriNia.Communicator.PictureViewer;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.PictureViewer
{
    // The properties dialogs of the picture viewer's commands open (their .resx is found) and show
    // their texts.
    public class CommandDialogTests
    {
        [Theory]
        [InlineData("{8D1284B1-BF00-4b91-881D-2B4992DD4EA3}")] // thumbnail selection mode
        [InlineData("{91367ECB-7DA8-4e58-9802-8D67DA85858E}")] // slideshow speed
        [InlineData("{56288EFC-EAF9-42dd-94A6-CAD6F9ABB7E7}")] // display filter
        [InlineData("{25DE3874-D427-42cc-9292-4B00077951C3}")] // go to top
        [InlineData("{3AA442C8-7F06-4a45-AF56-24A191D25D31}")] // navigate in viewer
        [InlineData("{5B9DCDF0-694F-4279-ABE7-31BBDDA4238F}")] // play or pause the slideshow
        [InlineData("{590839AD-5D4C-42fb-A6C5-64528101ECA4}")] // print
        [InlineData("{8BA04309-4FB0-48ba-812A-9A46B19C79EC}")] // rotate
        [InlineData("{D77434F8-E66F-4abb-92C2-D0432830BB76}")] // move album
        public void CommandPropertiesDialogOpensWithItsTexts(string commandId)
        {
            IPlugin plugin = new PictureViewerPlugin();
            plugin.SetDisplayDocument(new DisplayDocument());
            IPluginCommand command = plugin.GetCommandByID(commandId);

            ShownDialog dialog = ShownDialog.CommandProperties(command);
            Assert.Equal(command.Name, dialog.Title);
            Assert.Empty(dialog.Blank);
        }
    }
}
