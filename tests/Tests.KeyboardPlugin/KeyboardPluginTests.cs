using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.KeyboardPlugin
{
    // The on-screen keyboard as the plug-in handler joins it: key buttons on a page, the layout file read on
    // notification 21, each key drawn through UpdateButtonType, the keyboard's content switched by a script.
    public class KeyboardPluginTests
    {
        const string KeyButtonType = "{9CF14461-8749-4fa4-B704-F27BE04D3ED4}";
        const string ChangeContentCommand = "{DB7A8807-F6B5-4147-9BAF-92F062637174}";

        [Fact]
        public void KeysShowTheLayoutsQwertyRowsAndFollowTheContentAScriptSwitchesTo()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.KeyboardPlugin");
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "Test.dta"), new[]
            {
                "Test", "qwertyuiop", "asdfghjklx", "zcvbnm,.-_", "", "qwertyuiopa", "asdfghjklöä", "zxcvbnm,.-_", "",
                "qwertyuiopåa", "asdfghjklöäb", "zxcvbnm,.-_c", "", "abcdefghijklmnopqrstuvwxyz0123456789", "",
                "etaoinshrdlcumwfgypbvkjxqz0123456789", "", "!?.,:;-+*/"
            });
            var document = new DisplayDocument();
            document.Application.ApplicationPaths.InstalledKeyboardLayoutFilesPath = folder + Path.DirectorySeparatorChar;
            document.Application.ActiveUser.UserOptions.GeneralOptions.KeyboardLayoutFile = "Test";
            document.Display.ActivePage = document.Display.Pages.Add("Keys");
            for (int id = 0; id < 30; id++)
            {
                var key = new DisplayButton { ID = 100 + id, Left = id % 10 * 60, Top = id / 10 * 60, Width = 50, Height = 50 };
                key.ButtonType.ButtonTypeID = KeyButtonType;
                document.Display.ActivePage.DisplayObjects.Add(key);
            }
            IPlugin plugin = new LanriNia.Communicator.KeyboardPlugin.KeyboardPlugin();
            plugin.SetDisplayDocument(document);
            plugin.Notify(21, "");

            var keys = new[] { 100, 109, 111, 125 };
            System.Func<string> draw = () =>
            {
                foreach (int id in keys) plugin.GetButtonTypeByID(KeyButtonType).UpdateButton(id, new List<IProperty>());
                return string.Join(" ", keys.Select(id => document.Display.GetButtonFromID(id).TextObject.Text));
            };
            Assert.Equal("q p s m", draw());

            foreach (var content in new[] { "2", "3" })
            {
                plugin.GetCommandByID(ChangeContentCommand).Execute(new List<IProperty> { new PropertyClass("Content", content) });
                Assert.Equal(content == "2" ? "Q P S M" : "1 0  ", draw());
            }
        }
    }
}
