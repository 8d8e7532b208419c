using System.IO;
using System.Linq;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.ImePlugin
{
    public class ImePluginTests
    {
        private const string KanaKeyButtonType = "{AE251E81-2094-48b5-A94D-0981EA0273F0}";
        private const string ImeOnOffCommand = "{1B0934DB-863D-4ddd-A78B-A302B969880F}";
        private const string PressKeyCommand = "{9EAF0A1D-0631-4544-BBFA-EF4934E3653F}";

        // The small kana keyboard as the host joins it: key buttons drawn from the installed
        // Japanese layout through UpdateButtonType, the IME switched off by a script, a key pressed.
        [Fact]
        public void KanaKeysFollowTheImeAndAPressedKeyIsWritten()
        {
            var document = new DisplayDocument();
            document.Display.ActivePage = document.Display.Pages.Add("Keys");
            int[] keys = { 0, 1, 10 };
            foreach (int index in keys)
            {
                var key = new DisplayButton { ID = 100 + index };
                key.ButtonType.ButtonTypeID = KanaKeyButtonType;
                key.ButtonType.ListIndex = index;
                document.Display.ActivePage.DisplayObjects.Add(key);
            }
            document.Application.Tools.ImeHandler.TurnImeOn();
            string folder = Path.Combine(Path.GetTempPath(), "Tests.ImePlugin");
            PluginFinder.DeleteAvailablePluginsCache(); // other runs may have cached a list without this plug-in
            var dialog = new ScriptDialog();
            dialog.Initialize(folder, folder);
            dialog.SetSettingsFolder(folder);
            dialog.SetDisplayDocument(document);
            System.Func<string> draw = () =>
            {
                dialog.ClearParameters();
                foreach (int index in keys) dialog.UpdateButtonType(KanaKeyButtonType, 100 + index);
                return string.Join(" ", keys.Select(index => document.Display.GetButtonFromID(100 + index).TextObject.Text));
            };
            System.Action<string, string, string> run = (command, name, value) =>
            {
                dialog.ClearExecuteScript();
                dialog.AddCommand(command);
                dialog.AddCommandProperty(name, value);
                dialog.ExcecuteScript();
            };

            Assert.Equal("あ か い", draw());

            run(ImeOnOffCommand, "ImeOnOffType", "1");
            Assert.Equal("q w a", draw());

            document.PressedButton = document.Display.GetButtonFromID(101);
            run(PressKeyCommand, "PressType", "0");
            Assert.Equal("w", document.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text);
        }
    }
}
