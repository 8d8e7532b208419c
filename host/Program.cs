// The start: a short console example that does the host program's part over the stand-in object model (stubs/VSCommunicatorLib).
using System;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.MyRecordedSounds;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.PluginHandler;
using LanriNia.Communicator.Utilities.TerminationHandler;
using VSCommunicatorLib;

namespace CommunicatorHost
{
    /// <summary>
    /// Creates the host's document, the real ScriptDialog, and makes the host's calls, one typed
    /// command a line (see README). What it prints is what the plug-ins left in the object model.
    /// </summary>
    internal static class Program
    {
        private static DisplayDocument _document;
        private static ScriptDialog _scriptDialog;
        private static int _nextButtonId = 1;
        private static bool _closeWithOk;
        private static string _folder;

        [STAThread]
        private static int Main(string[] args)
        {
            _folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CommunicatorHost");
            string folder = _folder;
            _document = new DisplayDocument();
            _document.Display.Pages.Add("Page 1");
            _scriptDialog = new ScriptDialog();
            try
            {
                _scriptDialog.Initialize(Path.Combine(folder, "Settings"), Path.Combine(folder, "Logs"));
                _scriptDialog.SetSettingsFolder(Path.Combine(folder, "Settings"));
                WithDialogs(() => { _scriptDialog.SetDisplayDocument(_document); return true; });
            }
            catch (Exception exception)
            {
                Console.WriteLine("error: " + exception.Message);
                return 1;
            }
            IEnumerable<string> lines = args.Length > 0 ? args : ReadLines(Console.In);
            foreach (string line in lines)
            {
                Run(line);
            }
            return 0;
        }

        private static IEnumerable<string> ReadLines(TextReader reader)
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                yield return line;
            }
        }

        private static void Run(string line)
        {
            List<string> tokens = Split(line);
            if (tokens.Count == 0 || tokens[0].StartsWith("#"))
            {
                return;
            }
            Console.WriteLine("> " + line);
            _closeWithOk = tokens.Count > 1 && tokens[tokens.Count - 1] == "ok";
            if (_closeWithOk)
            {
                tokens.RemoveAt(tokens.Count - 1);
            }
            int messages = MsgBoxClass.Messages.Count;
            try
            {
                Execute(tokens[0].ToLowerInvariant(), tokens.Skip(1).ToList());
            }
            catch (Exception exception)
            {
                Console.WriteLine("error: " + exception.Message);
            }
            foreach (string message in MsgBoxClass.Messages.Skip(messages))
            {
                Console.WriteLine("message box: " + message);
            }
        }

        private static void Execute(string command, List<string> a)
        {
            switch (command)
            {
                case "run":
                    _scriptDialog.ClearExecuteScript();
                    foreach (Command c in Script(a))
                    {
                        _scriptDialog.AddCommand(c.Id);
                        c.Properties.ForEach(p => _scriptDialog.AddCommandProperty(p.Key, p.Value));
                    }
                    WithDialogs(() => { _scriptDialog.ExcecuteScript(); return true; });
                    break;
                case "macro":
                    foreach (Command c in Script(a.Skip(1)))
                    {
                        ScriptCommand action = _document.MacroCollection.AddMacroAction(a[0], c.Id);
                        c.Properties.ForEach(p => action.Parameters.Add(p.Key, p.Value));
                    }
                    break;
                case "button":
                    var button = new DisplayButton { ID = _nextButtonId++ };
                    button.ButtonType.ButtonTypeID = a[0];
                    _document.Display.ActivePage.DisplayObjects.Add(button);
                    _scriptDialog.ClearParameters();
                    foreach (KeyValuePair<string, string> p in Properties(a.Skip(1)))
                    {
                        button.ButtonType.SetParameter(p.Key, p.Value);
                        _scriptDialog.AddParameter(p.Key, p.Value);
                    }
                    WithDialogs(() => { _scriptDialog.UpdateButtonType(a[0], button.ID); return true; });
                    PrintButton(button);
                    break;
                case "edit":
                case "properties":
                case "validate":
                    _scriptDialog.ClearEditCommands();
                    foreach (Command c in Script(a))
                    {
                        _scriptDialog.AddEditCommand(c.Id);
                        c.Properties.ForEach(p => _scriptDialog.AddEditParameter(p.Key, p.Value));
                    }
                    if (command == "validate")
                    {
                        Console.WriteLine("validate: " + (ScriptValidator.ScriptValidateResult)_scriptDialog.ValidateScriptCommands());
                        break;
                    }
                    bool ok = command == "edit"
                        ? WithDialogs(() => _scriptDialog.ShowEditDialog("", true, false))
                        : WithDialogs(() => _scriptDialog.ShowCommandPropertiesDialog());
                    Console.WriteLine(command + ": " + ok + ", details: " + _scriptDialog.GetCommandDetails());
                    for (int i = 0; i < _scriptDialog.GetEditCommandCount(); i++)
                    {
                        Console.WriteLine("  " + _scriptDialog.GetCommandNameById(_scriptDialog.GetEditCommand(i)) + Parameters(i));
                    }
                    break;
                case "buttontype":
                case "buttonproperties":
                    _scriptDialog.SetButtonType(a[0]);
                    _scriptDialog.ClearButtonTypeParameters();
                    foreach (KeyValuePair<string, string> p in Properties(a.Skip(1)))
                    {
                        _scriptDialog.AddEditButtonTypeParameter(p.Key, p.Value);
                    }
                    ok = command == "buttontype"
                        ? WithDialogs(() => _scriptDialog.ShowEditButtonTypeDialog())
                        : WithDialogs(() => _scriptDialog.ShowEditButtonPropertiesDialog());
                    Console.Write(command + ": " + ok + ", button type: " + _scriptDialog.GetButtonType());
                    for (int i = 0; i < _scriptDialog.GetEditButtonTypeParameterCount(); i++)
                    {
                        string name, value;
                        _scriptDialog.GetEditButtonTypeParameter(i, out name, out value);
                        Console.Write(" " + name + "=" + value);
                    }
                    Console.WriteLine();
                    break;
                case "configure":
                    if (a.Count > 0)
                    {
                        WithDialogs(() => { _scriptDialog.ShowConfigure(a[0]); return true; });
                        break;
                    }
                    for (int i = 0; i < _scriptDialog.GetShowConfigureNumber(); i++)
                    {
                        string pluginId, text;
                        _scriptDialog.GetConfigureDetails(i, out pluginId, out text);
                        Console.WriteLine("  " + pluginId + " " + text);
                    }
                    break;
                case "pluginproperties":
                    _scriptDialog.ClearPageProperties();
                    _scriptDialog.ClearDisplayProperties();
                    _scriptDialog.ClearPagePropertiesAllePages();
                    foreach (KeyValuePair<string, string> p in Properties(a.Skip(1)))
                    {
                        _scriptDialog.AddPagePropertyValue(p.Key, p.Value);
                    }
                    Console.WriteLine("plugin properties: " + _scriptDialog.HasPluginProperties(a[0]) + ", saved: " +
                                      WithDialogs(() => _scriptDialog.ShowPluginPropertyForPlugin(a[0])));
                    KeepProperties("page", _scriptDialog.GetPagePropertiesForSavingCount(), _scriptDialog.GetPageProperty, _document.Display.ActivePage.Name);
                    KeepProperties("display", _scriptDialog.GetDisplayPropertiesForSavingCount(), _scriptDialog.GetDisplayProperty, string.Empty);
                    KeepProperties("all pages", _scriptDialog.GetAllPagePropertiesCount(), _scriptDialog.GetPageAllProperty, null);
                    break;
                case "notify":
                    _scriptDialog.Notify(int.Parse(a[0]), string.Join(" ", a.Skip(1)));
                    break;
                case "login":
                    // The host gives the user its name and its folders, one folder each under the user's own.
                    _document.Application.ActiveUser.UserInformation.Name = a[0];
                    foreach (UserFolder userFolder in Enum.GetValues(typeof(UserFolder)))
                    {
                        _document.Application.ActiveUser.SetFolder(userFolder,
                            Directory.CreateDirectory(Path.Combine(_folder, "Users", a[0], userFolder.ToString())).FullName + Path.DirectorySeparatorChar);
                    }
                    WithDialogs(() => { _scriptDialog.UserLoggedIn(a[0], _document); return true; });
                    break;
                case "variable":
                    if (a.Count > 1)
                    {
                        _scriptDialog.PutContentIntoVariable(a[0], a[1]);
                    }
                    Console.WriteLine("variable " + a[0] + ": " + _scriptDialog.GetContentFromVariable(a[0]));
                    break;
                case "plugins":
                    string pluginFolder = Path.GetDirectoryName(typeof(ScriptDialog).Assembly.Location);
                    AvailablePluginList found = PluginFinder.FindPlugins(pluginFolder, "LanriNia.Communicator.PluginBase.IPlugin");
                    for (int i = 0; i < found.Count; i++)
                    {
                        Console.WriteLine("  " + found.GetAt(i).ShortName + ": " + found.GetAt(i).ClassName);
                    }
                    break;
                case "describe":
                    Console.WriteLine("command: " + _scriptDialog.GetCommandNameById(a[0]) + " | " + _scriptDialog.GetCommandGroupeById(a[0]) + " | " + _scriptDialog.GetCommandDescriptionById(a[0]));
                    Console.WriteLine("button type: " + _scriptDialog.GetButtonTypeNameById(a[0]) + " | " + _scriptDialog.GetButtonTypeGroupById(a[0]) + " | " + _scriptDialog.GetButtonTypeSubGroupById(a[0]) + " | " + _scriptDialog.GetButtonTypeDescriptionById(a[0]));
                    Console.WriteLine("plugin: " + _scriptDialog.GetPluginNameFromId(a[0]) + " | " + _scriptDialog.GetPluginPropertiesTextFromId(a[0]));
                    break;
                case "message":
                    Console.WriteLine("message window: " + _document.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text);
                    break;
                case "page":
                    Page page = _document.Display.ActivePage;
                    Console.WriteLine("page: " + page.Name);
                    for (int i = 0; i < page.DisplayObjects.Count(); i++)
                    {
                        var displayButton = page.DisplayObjects.GetAt(i) as DisplayButton;
                        if (displayButton != null)
                        {
                            PrintButton(displayButton);
                        }
                    }
                    break;
                case "device":
                    var device = new LanriNia.Communicator.DeviceAccess.Interop.Device();
                    Console.WriteLine("device: " + device.Type + ", features: " +
                        string.Join(", ", Enum.GetValues(typeof(Feature)).Cast<Feature>().Where(device.IsFeatureEnabled)));
                    break;
                case "termination":
                    var terminationHandler = new TerminationHandler();
                    foreach (string step in a)
                    {
                        if (step == "begin") terminationHandler.BeginNoTerminationSection();
                        if (step == "end") terminationHandler.EndNoTerminationSection();
                        if (step == "request") terminationHandler.OnReceivedTerminateMessage(0);
                    }
                    Console.WriteLine("can terminate: " + terminationHandler.CanTerminate() + ", termination requested: " + terminationHandler.ReceivedTerminationRequest());
                    break;
                case "voices":
                    for (int i = 0; i < Audio.TTS_GetVoiceCount(); i++)
                    {
                        Console.WriteLine("  voice " + i + ": " + Audio.TTS_GetRealVoiceName(i) + (i == Audio.TTS_GetActiveVoiceIndex() ? " (active)" : ""));
                    }
                    break;
                case "voice":
                    Audio.TTS_SetActiveVoice(int.Parse(a[0]));
                    Console.WriteLine("active voice: " + Audio.TTS_GetRealVoiceName(Audio.TTS_GetActiveVoiceIndex()));
                    break;
                case "pronounce":
                    Audio.AddToPronunciationMap(a[0], a[1]);
                    break;
                case "speak":
                case "say":
                case "sentence":
                    string lastWave = Chant.SpeechKit.NChantTTS.LastWaveFile;
                    if (command == "speak") Audio.TTS_Speak(string.Join(" ", a), true, 0);
                    if (command == "say") Audio.SpeakSentence(string.Join(" ", a), true, 0);
                    if (command == "sentence") Audio.PlaySentence(string.Join(" ", a), true, true, 0);
                    for (int i = 0; i < 200 && Chant.SpeechKit.NChantTTS.LastWaveFile == lastWave; i++) System.Threading.Thread.Sleep(50);
                    string wave = Chant.SpeechKit.NChantTTS.LastWaveFile;
                    Console.WriteLine(wave == lastWave ? "nothing spoken" : "spoken: \"" + File.ReadAllText(Path.ChangeExtension(wave, ".txt")) + "\" into " + wave);
                    break;
                case "play":
                    Console.WriteLine("play: " + Audio.PlayFromFile(a[0], false, false, 0) + ", playing: " + Audio.IsPlaying(0));
                    break;
                case "sentences":
                    Audio.ClearSoundSentences();
                    Audio.AddSoundSentence("");
                    a.ForEach(Audio.AddSoundSentence);
                    Audio.PlaySoundSentences(false, false, 0);
                    Console.WriteLine("playing: " + Audio.IsPlaying(0));
                    break;
                case "playing":
                    Console.WriteLine("playing: " + Audio.IsPlaying(0));
                    break;
                case "stop":
                    Audio.StopPlayback(0);
                    Console.WriteLine("playing: " + Audio.IsPlaying(0));
                    break;
                case "soundlibrary":
                    Audio.AddSoundLibrary(a[0], a[1]);
                    break;
                case "findsound":
                    Console.WriteLine("sound: " + Audio.GetSoundPath(a[0], string.Join(" ", a.Skip(1))));
                    break;
                case "sounds":
                    WithDialogs(() => { new MyRecordedSoundsHandler().ShowMyRecordedSoundsDialog(a[0], "", 1, 2); return true; });
                    break;
                case "recordsound":
                    WithDialogs(() => { new MyRecordedSoundsHandler().ShowRecordNewSoundDialog(a[0], "", 1, 2); return true; });
                    break;
                case "quickrecord":
                    Console.WriteLine("recorded: " + WithDialogs(() => new MyRecordedSoundsHandler().ShowQuickRecordDialog(a[0], "", 1, 2)));
                    break;
                default:
                    Console.WriteLine("unknown: " + command);
                    break;
            }
        }

        private static AudioHandler _audio;

        /// <summary>The host's sound and speech: 060's AudioHandler, set to the user's speech settings on first use.</summary>
        private static AudioHandler Audio
        {
            get
            {
                if (_audio == null)
                {
                    _audio = new AudioHandler();
                    _audio.SAPI_SetEnabled(true);
                    _audio.SAPI_UpdateToUserSettings();
                }
                return _audio;
            }
        }

        private delegate void PropertyGetter(int index, out string id, out string value);

        /// <summary>Prints the properties the dialog gave back and keeps them in the document's display (per page).</summary>
        private static void KeepProperties(string kind, int count, PropertyGetter get, string pageName)
        {
            for (int i = 0; i < count; i++)
            {
                string id, value;
                get(i, out id, out value);
                if (pageName != null)
                {
                    _document.Display.SetPluginPropertyValue(id, pageName, value);
                }
                Console.WriteLine("  " + kind + ": " + id + "=" + value);
            }
        }

        private static string Parameters(int commandIndex)
        {
            var text = new StringBuilder();
            for (int j = 0; j < _scriptDialog.GetEditParameterCount(commandIndex); j++)
            {
                string name, value;
                _scriptDialog.GetEditParameter(commandIndex, j, out name, out value);
                text.Append(" " + name + "=" + value);
            }
            return text.ToString();
        }

        private static void PrintButton(DisplayButton button)
        {
            Console.WriteLine("button " + button.ID + " (" + button.ButtonType.ButtonTypeID + "): text=\"" + button.TextObject.Text +
                              "\" picture=\"" + button.PictureFileName + "\" visible=" + button.Visible + " selectable=" + button.Selectable);
        }

        /// <summary>
        /// Makes a call that may open modal dialogs: a timer closes each one after a moment (with its
        /// OK button when the line ends in "ok"), and prints its title and what its lists hold.
        /// </summary>
        private static T WithDialogs<T>(Func<T> call)
        {
            using (var timer = new Timer { Interval = 1500 })
            {
                timer.Tick += (sender, e) => CloseDialog();
                timer.Start();
                return call();
            }
        }

        private static void CloseDialog()
        {
            if (Application.OpenForms.Count == 0)
            {
                return;
            }
            Form form = Application.OpenForms[Application.OpenForms.Count - 1];
            Console.WriteLine("dialog: " + form.Text);
            List<Control> lists = Controls(form).Where(c => c is ListView || c is ListBox).ToList();
            foreach (TabControl tabs in Controls(form).OfType<TabControl>())
            {
                List<Control> inTabs = lists.Where(l => l.Parent == tabs.Parent && l.Bounds.IntersectsWith(tabs.Bounds)).ToList();
                for (int i = 0; i < tabs.TabCount; i++)
                {
                    tabs.SelectedIndex = i;
                    Console.WriteLine("  tab: " + tabs.TabPages[i].Text);
                    inTabs.ForEach(PrintList);
                }
                lists = lists.Except(inTabs).ToList();
            }
            if (lists.Count > 0)
            {
                Console.WriteLine("  lists:");
                lists.ForEach(PrintList);
            }
            // OK is pressed once, after this tick (the dialog may open another one, e.g. to report
            // an error); a dialog still open on a later tick is cancelled.
            if (_closeWithOk && form.AcceptButton != null && ClickedOk.Add(form))
            {
                form.BeginInvoke((Action)(() => form.AcceptButton.PerformClick()));
            }
            else
            {
                form.DialogResult = DialogResult.Cancel;
            }
        }

        private static readonly HashSet<Form> ClickedOk = new HashSet<Form>();

        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                {
                    yield return grandChild;
                }
            }
        }

        private static void PrintList(Control list)
        {
            var listView = list as ListView;
            if (listView == null)
            {
                foreach (object item in ((ListBox)list).Items)
                {
                    Console.WriteLine("    " + item);
                }
                return;
            }
            foreach (ListViewItem item in listView.Items)
            {
                string group = item.Group != null ? "[" + item.Group.Header + "] " : string.Empty;
                string check = listView.CheckBoxes ? (item.Checked ? "[x] " : "[ ] ") : string.Empty;
                Console.WriteLine("    " + check + group + string.Join(" | ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text.Replace("\r", "").Replace("\n", " ").Trim())));
            }
        }

        private class Command
        {
            public string Id;
            public List<KeyValuePair<string, string>> Properties;
        }

        /// <summary>Commands separated by ";", each an id and its name=value properties.</summary>
        private static List<Command> Script(IEnumerable<string> tokens)
        {
            var commands = new List<Command>();
            var current = new List<string>();
            foreach (string token in tokens.Concat(new[] { ";" }))
            {
                if (token != ";")
                {
                    current.Add(token);
                    continue;
                }
                if (current.Count > 0)
                {
                    commands.Add(new Command { Id = current[0], Properties = Properties(current.Skip(1)) });
                }
                current = new List<string>();
            }
            return commands;
        }

        private static List<KeyValuePair<string, string>> Properties(IEnumerable<string> tokens)
        {
            return tokens.Select(t => t.Split(new[] { '=' }, 2))
                         .Select(p => new KeyValuePair<string, string>(p[0], p.Length > 1 ? p[1] : string.Empty)).ToList();
        }

        /// <summary>Splits a line at spaces; double quotes keep a part with spaces together.</summary>
        private static List<string> Split(string line)
        {
            var tokens = new List<string>();
            var token = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    any = true;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any)
                    {
                        tokens.Add(token.ToString());
                    }
                    token.Clear();
                    any = false;
                }
                else
                {
                    token.Append(c);
                    any = true;
                }
            }
            if (any)
            {
                tokens.Add(token.ToString());
            }
            return tokens;
        }
    }
}
