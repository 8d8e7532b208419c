using LanriNia.Communicator.PluginUtilities;
using Tests;
using Xunit;

namespace Tests.KeyboardPlugin
{
    // Pressed keys write their letters into the message window. The command first creates its repeat dialog (016),
    // whose user32 scan codes are not to be had here.
    public class PressKeyTests
    {
        const string PressKeyboardKeyCommand = "{0AC41869-EE0D-4565-BE72-5A485E7E75CE}";

        [Fact]
        public void PressedKeysWriteTheirLettersIntoTheMessageWindow()
        {
            var host = new PluginHost("Keys");
            var window = host.Document.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
            MessageWindowWriter.GetInstance().Clear(window);

            host.Press(host.AddButton("", text: "h"), PressKeyboardKeyCommand);
            host.Press(host.AddButton("", text: "i"), PressKeyboardKeyCommand);

            Assert.Empty(host.Dialogs);
            Assert.Equal("hi", window.Text);
        }
    }
}
