using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;
using Popup = LanriNia.Communicator.FileChooserPopup.FileChooserPopup;

namespace Tests.FileChooserPopup
{
    // The plug-in as the plug-in handler (040) joins it: created, handed the host's document and a handler that
    // passes notifications between plug-ins; another plug-in invokes it, the user opens a folder and chooses a file.
    public class FileChooserPopupTests
    {
        const string Row = "{8CB45D41-D743-4689-B623-BBCED8E63B4A}";
        const string Label = "{EA11830B-C4F9-4462-A1E1-ECD612CC193E}";
        const string Select = "{AAF44F6F-5153-47E5-BB6E-30840985CDB0}";
        const string Choose = "{BB332EF8-CDF9-4E28-B98A-C43CF4069269}";

        /// <summary>Records the notifications the plug-in sends to the others.</summary>
        class Handler : IPluginHandler
        {
            public readonly List<KeyValuePair<PluginsNotifyConstants, List<string>>> Sent = new List<KeyValuePair<PluginsNotifyConstants, List<string>>>();
            public List<IPlugin> Plugins { get { return new List<IPlugin>(); } }
            public List<IPluginCommand> Commands { get { return new List<IPluginCommand>(); } }
            public List<IPluginButtonType> ButtonTypes { get { return new List<IPluginButtonType>(); } }
            public List<IPluginVariable> Variables { get { return new List<IPluginVariable>(); } }
            public List<IPluginProperty> PluginProperties { get { return new List<IPluginProperty>(); } }
            public List<IPluginOperation> Operations { get { return new List<IPluginOperation>(); } }
            public void AddGlobalVariable(IGlobalVariable globalVariable) { }
            public IGlobalVariable GetGlobalVariable(string globalVariableName) { return null; }
            public IGlobalVariable GetOrCreateGlobalVariable(string globalVariableName) { return null; }
            public void ShowConfigure(string pluginId) { }
            public void NotifyOtherPlugins(PluginsNotifyConstants notify, List<string> parameters)
            {
                Sent.Add(new KeyValuePair<PluginsNotifyConstants, List<string>>(notify, parameters));
            }
        }

        [Fact]
        public void AnInvokedChooserListsTheFilteredFolderOpensASubfolderAndAnswersTheChosenFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.FileChooserPopup", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "a.txt"), "");
            File.WriteAllText(Path.Combine(folder, "b.png"), "");
            File.WriteAllText(Path.Combine(folder, "sub", "c.png"), "");

            // The chooser starts in the user's Pictures folder, which a user of the program has.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
            var plugin = new Popup();
            var handler = new Handler();
            var document = new DisplayDocument();
            document.Display.Pages.Add("Popup");
            var buttons = new[] { Row, Row, Label, Label }.Select((type, i) => new DisplayButton { ID = i + 1 }).ToList();
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].ButtonType.ButtonTypeID = i < 2 ? Row : Label;
                buttons[i].ButtonType.ListIndex = i % 2;
                document.Display.ActivePage.DisplayObjects.Add(buttons[i]);
            }
            plugin.PluginHandler = handler;
            plugin.SetDisplayDocument(document);
            IPluginButtonType label = plugin.ButtonTypes.Single(b => b.ID == Label);
            Func<string[]> labels = () =>
            {
                buttons.Skip(2).ToList().ForEach(b => label.UpdateButton(b.ID, new List<IProperty>()));
                return buttons.Skip(2).Select(b => b.TextObject.Text).ToArray();
            };
            Action<string> run = id => plugin.Commands.Single(c => c.ID == id).Execute(new List<IProperty>());

            plugin.NotifyFromPlugin(PluginsNotifyConstants.PIC_FILECHOOSER_START, new List<string> { "invoker", folder, ".png" });
            Assert.Equal(new[] { "sub", "b.png" }, labels());
            document.PressedButton = buttons[0];
            run(Select);
            Assert.Equal(new[] { "c.png", "" }, labels());
            run(Select);
            run(Choose);

            Assert.Equal(PluginsNotifyConstants.PIC_FILECHOOSER_ANSWER, handler.Sent.Single().Key);
            Assert.Equal(new[] { "invoker", Path.Combine(folder, "sub", "c.png") }, handler.Sent.Single().Value);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void PressingAFileItemLabelSelectsItsEntryAsAFileItemButtonDoes()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.FileChooserPopup", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "sub", "c.png"), "");
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
            var plugin = new Popup();
            var document = new DisplayDocument();
            document.Display.Pages.Add("Popup");
            var button = new DisplayButton { ID = 1 };
            button.ButtonType.ButtonTypeID = Label;
            document.Display.ActivePage.DisplayObjects.Add(button);
            plugin.PluginHandler = new Handler();
            plugin.SetDisplayDocument(document);
            plugin.NotifyFromPlugin(PluginsNotifyConstants.PIC_FILECHOOSER_START, new List<string> { "invoker", folder, ".png" });

            document.PressedButton = button;
            plugin.Commands.Single(c => c.ID == Select).Execute(new List<IProperty>());
            plugin.ButtonTypes.Single(b => b.ID == Label).UpdateButton(1, new List<IProperty>());

            // The label's folder "sub" is opened, so the label now shows its file.
            Assert.Equal("c.png", button.TextObject.Text);
            Directory.Delete(folder, true);
        }
    }
}
