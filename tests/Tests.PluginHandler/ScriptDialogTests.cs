using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.PluginHandler;
using LanriNia.Communicator.Utilities.TerminationHandler;
using LanriNia.Communicator.VariablePlugin;
using VSCommunicatorLib;
using Xunit;
using ComDevice = LanriNia.Communicator.DeviceAccess.Interop.Device;

namespace Tests.PluginHandler
{
    /// <summary>The host's side, as host/ joins it: a document, the ScriptDialog, Initialize and SetDisplayDocument.</summary>
    public class HostFixture
    {
        public readonly DisplayDocument Document = new DisplayDocument();
        public readonly ScriptDialog ScriptDialog = new ScriptDialog();

        public HostFixture()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.PluginHandler");
            Document.Display.Pages.Add("Page 1");
            Document.Application.Tools.ContentBundleCollection.Add(new ContentBundle { PluginPath = typeof(TestPlugin).Assembly.Location });
            ScriptDialog.Initialize(folder, folder);
            ScriptDialog.SetSettingsFolder(folder);
            ScriptDialogTests.WithDialogs(() => ScriptDialog.SetDisplayDocument(Document));
        }
    }

    public class ScriptDialogTests : IClassFixture<HostFixture>
    {
        private const string VariablePluginId = "{DEF261F2-7477-4e5f-8DC8-8BA803CBEFD7}";
        private const string AssignCommandId = "{A62AEDE0-F7F8-4bd3-BFBB-555880F320D2}";
        private const string AdjustCommandId = "{12F6E1AF-3A7F-482e-9DF7-DB5181CF9030}";
        private const string WriteCommandId = "{04149F7E-22DC-4f13-90BA-D3C502810854}";
        private readonly HostFixture _host;
        private readonly ScriptDialog _dialog;

        public ScriptDialogTests(HostFixture host)
        {
            _host = host;
            _dialog = host.ScriptDialog;
        }

        private MessageWindow MessageWindow
        {
            get { return _host.Document.Application.Tools.MessageWindowCollection.ActiveMessageWindow; }
        }

        /// <summary>Makes a call that opens modal dialogs; each is closed after a moment, its title and list items kept.</summary>
        internal static List<string> WithDialogs(Action call)
        {
            var seen = new List<string>();
            using (var timer = new Timer { Interval = 500 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (Application.OpenForms.Count == 0) return;
                    Form form = Application.OpenForms[Application.OpenForms.Count - 1];
                    seen.Add(form.Text);
                    foreach (TabControl tabs in form.Controls.OfType<TabControl>())
                    {
                        for (int i = 0; i < tabs.TabCount; i++)
                        {
                            tabs.SelectedIndex = i;
                            seen.Add("tab " + tabs.TabPages[i].Text);
                            seen.AddRange(form.Controls.OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).Select(item => item.Text.Trim()));
                        }
                    }
                    form.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                call();
            }
            return seen;
        }

        private void Run(params string[][] commands)
        {
            _dialog.ClearExecuteScript();
            foreach (string[] command in commands)
            {
                _dialog.AddCommand(command[0]);
                for (int i = 1; i < command.Length; i += 2)
                {
                    _dialog.AddCommandProperty(command[i], command[i + 1]);
                }
            }
            WithDialogs(_dialog.ExcecuteScript);
        }

        private static string[] Assign(string name, string value)
        {
            return new[] { AssignCommandId, "Variable Name", name, "Variable Value", value };
        }

        private static string[] Write(string name)
        {
            return new[] { WriteCommandId, "varName", name };
        }

        [Fact]
        public void PluginsInBinAreFoundLoadedAndListed()
        {
            AvailablePluginList found = PluginFinder.FindPlugins(
                Path.GetDirectoryName(typeof(ScriptDialog).Assembly.Location), "LanriNia.Communicator.PluginBase.IPlugin");

            Assert.Contains(Enumerable.Range(0, found.Count), i => found.GetAt(i).ClassName == typeof(VariablePlugin).FullName);
            Assert.Equal("VORTEX VSCommunicator Variable Plugin", _dialog.GetPluginNameFromId(VariablePluginId));
            Assert.Equal("IF", _dialog.GetCommandNameById(VariablePluginIfCommand.CommandID));
            Assert.Equal("Variables", _dialog.GetCommandGroupeById(VariablePluginIfCommand.CommandID));
            Assert.Contains(TestPlugin.Loaded, TestPlugin.Loaded.PluginHandler.Plugins);
            Assert.Contains(TestPlugin.Loaded.PluginHandler.Commands, c => c.ID == VariablePluginIfCommand.CommandID);
        }

        [Fact]
        public void ButtonScriptRunsBranchesAndRandomBlocksAndReportsAnUnknownCommand()
        {
            MessageWindow.Clear();
            _host.Document.MacroCollection.AddMacroAction("WritePick", WriteCommandId).Parameters.Add("varName", "Pick");
            Run(Assign("Count", "5"),
                new[] { AdjustCommandId, "Variable Name", "Count", "Variable Value", "1", "adjustType", "1" },
                new[] { VariablePluginIfCommand.CommandID, "compVal1", "Count", "compVal2", "5", "compType", "0" },
                Assign("Branch", "if"),
                new[] { VariablePluginElseifCommand.CommandID, "compVal1", "Count", "compVal2", "6", "compType", "0" },
                Assign("Branch", "elseif"),
                new[] { VariablePluginElseCommand.CommandID },
                Assign("Branch", "else"),
                new[] { VariablePluginEndIfCommand.CommandID },
                new[] { RandomStartCommand.CommandID }, Assign("Pick", "a"), Assign("Pick", "b"), new[] { RandomEndCommand.CommandID },
                Write("Count"), Write("Branch"), new[] { "A1", "Name", "WritePick" });

            Assert.Matches("^6elseif[ab]$", MessageWindow.Text);

            int messages = MsgBoxClass.Messages.Count;
            Run(new[] { "{00000000-0000-0000-0000-000000000000}" });
            Assert.Equal("Credential Set Not Found", MsgBoxClass.Messages.Skip(messages).Single());
        }

        // A button without commands does nothing; a macro that a random block picks runs.
        [Fact]
        public void AnEmptyScriptDoesNothingAndAMacroPickedInARandomBlockRuns()
        {
            int messages = MsgBoxClass.Messages.Count;
            Run();
            Assert.Empty(MsgBoxClass.Messages.Skip(messages));

            MessageWindow.Clear();
            _host.Document.MacroCollection.AddMacroAction("WriteLetter", WriteCommandId).Parameters.Add("varName", "Letter");
            Run(Assign("Letter", "m"), new[] { RandomStartCommand.CommandID }, new[] { "A1", "Name", "WriteLetter" }, new[] { RandomEndCommand.CommandID });
            Assert.Equal("m", MessageWindow.Text);
        }

        [Fact]
        public void EditorListsCommandsByGroupOpensPropertiesAndFindsAnUnbalancedIf()
        {
            _dialog.ClearEditCommands();
            List<string> seen = WithDialogs(() => _dialog.ShowEditDialog("Edit", true, false));
            Assert.Equal("Edit", seen[0]);
            Assert.Contains("IF", seen.SkipWhile(s => s != "tab Variables").Skip(1).TakeWhile(s => !s.StartsWith("tab ")));

            _dialog.AddEditCommand(AssignCommandId);
            seen = WithDialogs(() => _dialog.ShowCommandPropertiesDialog());
            Assert.Single(seen);

            _dialog.AddEditCommand(VariablePluginIfCommand.CommandID);
            Assert.Equal((int)ScriptValidator.ScriptValidateResult.UNBALANCED_IF, _dialog.ValidateScriptCommands());
            _dialog.AddEditCommand(VariablePluginEndIfCommand.CommandID);
            Assert.Equal((int)ScriptValidator.ScriptValidateResult.NO_ERROR, _dialog.ValidateScriptCommands());
        }

        [Fact]
        public void ButtonTypesAreDrawnAndEditedAndPluginSettingsAreShownAndKept()
        {
            var button = new DisplayButton { ID = 42 };
            _host.Document.Display.ActivePage.DisplayObjects.Add(button);
            _dialog.ClearParameters();
            _dialog.AddParameter("Text", "Hello");
            _dialog.UpdateButtonType(TestPlugin.ButtonTypeId, 42);
            Assert.Equal("Hello", button.TextObject.Text);

            _dialog.SetButtonType(TestPlugin.ButtonTypeId);
            List<string> seen = WithDialogs(() => _dialog.ShowEditButtonTypeDialog());
            Assert.Contains("Text Button", seen.SkipWhile(s => s != "tab Test Group"));

            Assert.Contains(TestPlugin.PluginId + " Test Settings", Enumerable.Range(0, _dialog.GetShowConfigureNumber()).Select(i =>
            {
                string pluginId, text;
                _dialog.GetConfigureDetails(i, out pluginId, out text);
                return pluginId + " " + text;
            }));
            Assert.Equal(new[] { "Test Settings" }, WithDialogs(() => _dialog.ShowConfigure(TestPlugin.PluginId)));

            _dialog.ClearPageProperties();
            _dialog.ClearDisplayProperties();
            Assert.True(_dialog.ShowPluginPropertyForPlugin(TestPlugin.PluginId));
            string id, value;
            _dialog.GetPageProperty(0, out id, out value);
            Assert.Equal("Speed=fast", id + "=" + value);
            _dialog.GetDisplayProperty(0, out id, out value);
            Assert.Equal("Theme=dark", id + "=" + value);
        }

        [Fact]
        public void DeviceStartedByInitializeIsTheGenericPcAndTerminationWaitsForOpenSections()
        {
            var device = new ComDevice();
            Assert.Equal(DeviceType.GenericPc, device.Type);
            Assert.False(device.IsFeatureEnabled(Feature.EyeTracker));

            var termination = new TerminationHandler();
            termination.BeginNoTerminationSection();
            termination.BeginNoTerminationSection();
            termination.EndNoTerminationSection();
            Assert.False(termination.CanTerminate());
            termination.EndNoTerminationSection();
            Assert.True(termination.CanTerminate());
        }
    }
}
