using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.KeyboardPlugin
{
    // The on-screen keyboard as the plug-in handler joins it: key buttons on a page, the en-US layout file shipped
    // in the program's Keyboards read on notification 21, each key drawn through UpdateButtonType, the keyboard's
    // content switched by a script.
    public class KeyboardPluginTests
    {
        const string KeyButtonType = "{9CF14461-8749-4fa4-B704-F27BE04D3ED4}";
        const string ChangeContentCommand = "{DB7A8807-F6B5-4147-9BAF-92F062637174}";

        [Fact]
        public void KeysShowTheLayoutsQwertyRowsAndFollowTheContentAScriptSwitchesTo()
        {
            // The host's installed layouts are the program folder's Keyboards (the stand-in's default), and the
            // user's layout file is the program language's, en-US.
            var document = new DisplayDocument();
            document.Application.ActiveUser.UserOptions.GeneralOptions.KeyboardLayoutFile = "en-US";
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
            Assert.Equal("q p s n", draw());

            foreach (var content in new[] { "2", "3" })
            {
                plugin.GetCommandByID(ChangeContentCommand).Execute(new List<IProperty> { new PropertyClass("Content", content) });
                Assert.Equal(content == "2" ? "Q P S N" : "1 0  ", draw());
            }
        }
    }
}
