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
using NotifyConstants = LanriNia.Communicator.PluginBase.NotifyConstants;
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
            // The program's folders, as the host gives them: the program folder, and its ready-made
            // page sets, one folder a category, under "PageSets"; the open page set is a file there.
            string programPath = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            HostApplicationPaths paths = _document.Application.ApplicationPaths;
            paths.ProgramPath = programPath;
            foreach (var path in typeof(HostApplicationPaths).GetProperties().Where(p => p.Name.StartsWith("ReadyMade")))
            {
                path.SetValue(paths, Path.Combine(programPath, "PageSets", path.Name.Substring(9, path.Name.Length - 13)));
            }
            _document.FileName = Path.Combine(programPath, "PageSets", "Communicator.cdd");
            _document.Application.Tools.ButtonTypeHandler.UpdateRequested += Redraw;
            _document.Application.Tools.SpeechController.Output = new HostSpeech();
            // The program language is the one the program starts in: the user's (LANG), where the host has it.
            Language language;
            if (Enum.TryParse(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, out language))
            {
                _document.Application.ProgramLanguage = language;
            }
            _document.Application.ActiveUser.UserOptions.GeneralOptions.KeyboardLayoutFile = System.Globalization.CultureInfo.CurrentUICulture.Name;
            _scriptDialog = new ScriptDialog();
            try
            {
                _scriptDialog.Initialize(Path.Combine(folder, "Settings"), Path.Combine(folder, "Logs"));
                _scriptDialog.SetSettingsFolder(Path.Combine(folder, "Settings"));
                // The audio component starts once the log is set up (it logs at once), before the plug-ins load and ask for voices.
                Audio.TTS_GetVoiceCount();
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
            string lastWave = Chant.SpeechKit.NChantTTS.LastWaveFile;
            _speaking = false;
            MessageWindow messageWindow = _document.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
            string text = messageWindow.Text;
            try
            {
                Execute(tokens[0].ToLowerInvariant(), tokens.Skip(1).ToList());
                // The host's word prediction follows the message window; a new message gives new predictions.
                if (messageWindow.Text != text)
                {
                    Notify((int)NotifyConstants.PredictionChange, string.Empty);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("error: " + exception.Message);
            }
            foreach (string message in MsgBoxClass.Messages.Skip(messages))
            {
                Console.WriteLine("message box: " + message);
            }
            if (_speaking)
            {
                // The speech engine speaks on its own thread: its WAV file is waited for.
                for (int i = 0; i < 200 && Chant.SpeechKit.NChantTTS.LastWaveFile == lastWave; i++) System.Threading.Thread.Sleep(50);
                string wave = Chant.SpeechKit.NChantTTS.LastWaveFile;
                Console.WriteLine(wave == lastWave ? "nothing spoken" : "spoken: \"" + File.ReadAllText(Path.ChangeExtension(wave, ".txt")) + "\" into " + wave);
            }
        }

        private static void Execute(string command, List<string> a)
        {
            switch (command)
            {
                case "run":
                    RunScript(a);
                    break;
                case "press":
                    // The host runs a pressed button's script with the button as the pressed one.
                    _document.PressedButton = _document.Display.GetButtonFromID(int.Parse(a[0]));
                    try
                    {
                        RunScript(a.Skip(1));
                    }
                    finally
                    {
                        _document.PressedButton = null;
                    }
                    break;
                case "wait":
                    DateTime until = DateTime.Now.AddMilliseconds(int.Parse(a[0]));
                    WithDialogs(() =>
                    {
                        while (DateTime.Now < until)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(10);
                        }
                        return true;
                    });
                    break;
                case "addpage":
                    _document.Display.Pages.Add(a[0]);
                    break;
                case "macro":
                    foreach (Command c in Script(a.Skip(1)))
                    {
                        ScriptCommand action = _document.MacroCollection.AddMacroAction(a[0], c.Id);
                        c.Properties.ForEach(p => action.Parameters.Add(p.Key, p.Value));
                    }
                    break;
                case "button":
                    // The buttons (";" between them) are put on the page, the new-button notice goes out for
                    // each, then each is drawn. Each has a name, a list index, a text and a place of its own (eight a row).
                    var buttons = new List<DisplayButton>();
                    foreach (Command c in Script(a))
                    {
                        int id = _nextButtonId++;
                        var button = new DisplayButton { ID = id, Name = "Button " + id, Left = (id - 1) % 8 * 100, Top = (id - 1) / 8 * 100, Width = 100, Height = 100 };
                        button.ButtonType.ButtonTypeID = c.Id;
                        foreach (KeyValuePair<string, string> p in c.Properties)
                        {
                            switch (p.Key)
                            {
                                case "index": button.ButtonType.ListIndex = int.Parse(p.Value); break;
                                case "text": button.TextObject.Text = p.Value; break;
                                case "Left": button.Left = int.Parse(p.Value); break;
                                case "Top": button.Top = int.Parse(p.Value); break;
                                case "Width": button.Width = int.Parse(p.Value); break;
                                case "Height": button.Height = int.Parse(p.Value); break;
                                default: button.ButtonType.SetParameter(p.Key, p.Value); break;
                            }
                        }
                        _document.Display.ActivePage.DisplayObjects.Add(button);
                        buttons.Add(button);
                    }
                    buttons.ForEach(b => Notify((int)PluginEventNotify.PLUGIN_EVENT_NEW_BUTTON_CREATED, string.Empty));
                    buttons.ForEach(Draw);
                    buttons.ForEach(PrintButton);
                    break;
                case "show":
                    // The host shows the page anew: the page-close and page-open notices, each of its buttons
                    // drawn, the post-page-open notice.
                    Notify((int)NotifyConstants.PageClose, string.Empty);
                    Notify((int)NotifyConstants.PageOpen, string.Empty);
                    PageButtons().ToList().ForEach(Draw);
                    Notify((int)NotifyConstants.PostPageOpen, string.Empty);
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
                        _scriptDialog.AddDisplayPropertyValue(p.Key, p.Value);
                    }
                    Console.WriteLine("plugin properties: " + _scriptDialog.HasPluginProperties(a[0]) + ", saved: " +
                                      WithDialogs(() => _scriptDialog.ShowPluginPropertyForPlugin(a[0])));
                    KeepProperties("page", _scriptDialog.GetPagePropertiesForSavingCount(), _scriptDialog.GetPageProperty, _document.Display.ActivePage.Name);
                    KeepProperties("display", _scriptDialog.GetDisplayPropertiesForSavingCount(), _scriptDialog.GetDisplayProperty, string.Empty);
                    KeepProperties("all pages", _scriptDialog.GetAllPagePropertiesCount(), _scriptDialog.GetPageAllProperty, string.Empty);
                    break;
                case "notify":
                    Notify(int.Parse(a[0]), string.Join(" ", a.Skip(1)));
                    break;
                case "login":
                    // The host's user list holds each user once; the user gets its folders, one folder
                    // each under the user's own, and its home pages' folder.
                    VSCommunicatorLib.Application application = _document.Application;
                    application.SwitchUser(a[0]);
                    if (application.ActiveUser.UserInformation.Name != a[0])
                    {
                        application.ActiveUser = application.AddUser(a[0], "");
                        // A new user writes with the keyboard layout of the program's language.
                        application.ActiveUser.UserOptions.GeneralOptions.KeyboardLayoutFile = System.Globalization.CultureInfo.CurrentUICulture.Name;
                    }
                    // Each folder is named by the first name of its kind (Documents, Settings, ...).
                    foreach (IGrouping<object, string> userFolder in Enum.GetNames(typeof(UserFolder)).GroupBy(n => Enum.Parse(typeof(UserFolder), n)))
                    {
                        application.ActiveUser.SetFolder((UserFolder)userFolder.Key,
                            Directory.CreateDirectory(Path.Combine(_folder, "Users", a[0], userFolder.First())).FullName + Path.DirectorySeparatorChar);
                    }
                    application.ApplicationPaths.UserHomeDisplaysPath = Directory.CreateDirectory(Path.Combine(_folder, "Users", a[0], "HomeDisplays")).FullName;
                    WithDialogs(() => { _scriptDialog.UserLoggedIn(a[0], _document); return true; });
                    break;
                case "language":
                    _document.Application.ProgramLanguage = (Language)Enum.Parse(typeof(Language), a[0].Replace('-', '_'), true);
                    break;
                case "grammar":
                    // A grammar (the first one is the active one) and its word classes: <class>=<form>,<form>...
                    Tools tools = _document.Application.Tools;
                    LanguageGrammar grammar = tools.GrammarHandler.GetLanguageGrammarById(a[0]);
                    if (grammar == null)
                    {
                        tools.GrammarHandler.Add(grammar = new LanguageGrammar { ID = a[0], Name = a[1] });
                        tools.GrammarHandler.ActiveGrammar = tools.GrammarHandler.ActiveGrammar ?? grammar;
                    }
                    foreach (KeyValuePair<string, string> p in Properties(a.Skip(2)))
                    {
                        var wordClass = new WordClass { ID = p.Key, Name = p.Key };
                        p.Value.Split(',').ToList().ForEach(form => wordClass.AddInflectionForm(form, form));
                        grammar.AddWordClass(wordClass);
                    }
                    break;
                case "word":
                    // A word of a grammar in its forms: word <grammar> <wordId> <class>.<form>=<text> ...
                    grammar = _document.Application.Tools.GrammarHandler.GetLanguageGrammarById(a[0]);
                    foreach (KeyValuePair<string, string> p in Properties(a.Skip(2)))
                    {
                        string[] classAndForm = p.Key.Split('.');
                        grammar.AddWordForm(a[1], grammar.GetWordClassById(classAndForm[0]).GetInflectionFormById(classAndForm[1]), p.Value);
                    }
                    break;
                case "verb":
                    // A verb's forms: verb <infinitive> <Tense>[/<Person>/<Number>]=<form> ...
                    VerbForms verbForms = _document.Application.Tools.VerbConjugator.AddVerb(a[0]);
                    foreach (KeyValuePair<string, string> p in Properties(a.Skip(1)))
                    {
                        string[] key = (p.Key + "/NotSet/NotSet").Split('/');
                        verbForms.SetForm((VerbTense)Enum.Parse(typeof(VerbTense), key[0], true), (VerbPerson)Enum.Parse(typeof(VerbPerson), key[1], true),
                                          (VerbNumber)Enum.Parse(typeof(VerbNumber), key[2], true), p.Value);
                    }
                    break;
                case "wordlist":
                    _document.Application.Tools.WordPrediction.AddWordList(a[0], File.ReadAllLines(a[1]).Where(w => w.Trim().Length > 0));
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
                    Console.WriteLine("page: " + page.Name + " (page set " + _document.FileName + ")");
                    PageButtons().ToList().ForEach(PrintButton);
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
                    if (command == "speak") Audio.TTS_Speak(string.Join(" ", a), true, 0);
                    if (command == "say") Audio.SpeakSentence(string.Join(" ", a), true, 0);
                    if (command == "sentence") Audio.PlaySentence(string.Join(" ", a), true, true, 0);
                    _speaking = true;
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

        /// <summary>Runs a button script: commands separated by ";", each with its name=value properties.</summary>
        private static void RunScript(IEnumerable<string> tokens)
        {
            _scriptDialog.ClearExecuteScript();
            foreach (Command c in Script(tokens))
            {
                _scriptDialog.AddCommand(c.Id);
                c.Properties.ForEach(p => _scriptDialog.AddCommandProperty(p.Key, p.Value));
            }
            WithDialogs(() => { _scriptDialog.ExcecuteScript(); return true; });
        }

        /// <summary>Passes a notification on to the plug-ins.</summary>
        private static void Notify(int notifyId, string text)
        {
            WithDialogs(() => { _scriptDialog.Notify(notifyId, text); return true; });
        }

        /// <summary>A plug-in asked for its button type to be redrawn: every such button of the page is drawn again.</summary>
        private static void Redraw(string buttonTypeId)
        {
            PageButtons().Where(b => b.ButtonType.ButtonTypeID == buttonTypeId).ToList().ForEach(Draw);
        }

        /// <summary>The buttons of the page on screen, in order.</summary>
        private static IEnumerable<DisplayButton> PageButtons()
        {
            DisplayObjectCollection objects = _document.Display.ActivePage.DisplayObjects;
            return Enumerable.Range(0, objects.Count()).Select(i => objects.GetAt(i)).OfType<DisplayButton>();
        }

        /// <summary>The plug-in that owns the button's type draws it, with the button type's properties.</summary>
        private static void Draw(DisplayButton button)
        {
            _scriptDialog.ClearParameters();
            for (int i = 0; i < button.ButtonType.ParameterCount; i++)
            {
                _scriptDialog.AddParameter(button.ButtonType.GetAt(i).Name, button.ButtonType.GetAt(i).Value);
            }
            WithDialogs(() => { _scriptDialog.UpdateButtonType(button.ButtonType.ButtonTypeID, button.ID); return true; });
        }

        /// <summary>Whether the line asked for speech.</summary>
        private static bool _speaking;

        /// <summary>The host's audio component: what the plug-ins ask the host to say and play goes to 060's AudioHandler.</summary>
        private class HostSpeech : ISpeechOutput
        {
            public void SpeakSentence(string sentence, bool wait)
            {
                Audio.SpeakSentence(sentence, wait, 0);
                _speaking = true;
            }

            public void PlaySentence(string sentence, bool sapiAsReserve, bool wait)
            {
                Audio.PlaySentence(sentence, sapiAsReserve, wait, 0);
                _speaking = true;
            }

            public void PlaySoundFile(string path, bool loop, bool wait)
            {
                Audio.PlayFromFile(path, loop, wait, 0);
            }

            public void StopPlayback()
            {
                Audio.StopPlayback(0);
            }

            public void SetVoice(string name)
            {
                Audio.SetActiveVoice(name, (int)LanriNia.Communicator.Audio.TTS.AcapelaHandler.AcapelaVersion.NoVersion, false);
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

        /// <summary>Prints the properties the dialog gave back and keeps them in the document's display (per page; "" for all pages).</summary>
        private static void KeepProperties(string kind, int count, PropertyGetter get, string pageName)
        {
            for (int i = 0; i < count; i++)
            {
                string id, value;
                get(i, out id, out value);
                _document.Display.SetPluginPropertyValue(id, pageName, value);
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
                    Console.WriteLine("    " + ((ListBox)list).GetItemText(item));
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
