using System.IO;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Grammar
{
    public class GrammarPluginTests
    {
        private const string ConjugateEnglishVerbId = "{43A98932-45AD-438a-9FBE-7D51518D57BD}";
        private const string CycleVerbId = "{9C40716B-56CF-401f-AFCD-7A85BC4AEBCD}";
        private readonly DisplayDocument _document = new DisplayDocument();
        private readonly ScriptDialog _dialog = new ScriptDialog();

        // The host's side, as host/ joins it; the host's conjugator knows the forms of "go".
        public GrammarPluginTests()
        {
            _document.Display.Pages.Add("Page 1");
            string folder = Path.Combine(Path.GetTempPath(), "Tests.Grammar");
            _dialog.Initialize(folder, folder);
            _dialog.SetSettingsFolder(folder);
            PluginFinder.DeleteAvailablePluginsCache(); // other runs may have cached a list without this plug-in
            _dialog.SetDisplayDocument(_document);
            VerbForms go = _document.Application.Tools.VerbConjugator.AddVerb("go");
            go.SetForm(VerbTense.Infinitive, VerbPerson.NotSet, VerbNumber.NotSet, "go");
            go.SetForm(VerbTense.Past, VerbPerson.NotSet, VerbNumber.NotSet, "went");
            go.SetForm(VerbTense.PastParticiple, VerbPerson.NotSet, VerbNumber.NotSet, "gone");
            Window.Write("I go", "", "");
        }

        private MessageWindow Window
        {
            get { return _document.Application.Tools.MessageWindowCollection.ActiveMessageWindow; }
        }

        private void Run(string commandId, params string[] nameValues)
        {
            _dialog.ClearExecuteScript();
            _dialog.AddCommand(commandId);
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                _dialog.AddCommandProperty(nameValues[i], nameValues[i + 1]);
            }
            _dialog.ExcecuteScript();
        }

        // A "simple past" button's script conjugates the verb at the caret.
        [Fact]
        public void ConjugateScriptPutsTheVerbAtTheCaretIntoTheChosenForm()
        {
            Run(ConjugateEnglishVerbId, "EnglishConjugateForm", "2");

            Assert.Equal("I went", Window.Text);
            Assert.Equal("ConjugateEnglishVerb", _dialog.GetCommandNameById(ConjugateEnglishVerbId));
        }

        // Cycling walks the verb's distinct forms in order and wraps back to the first.
        [Fact]
        public void CycleScriptWalksTheVerbsFormsAndWrapsAround()
        {
            Run(CycleVerbId);
            Assert.Equal("I went", Window.Text);
            Run(CycleVerbId);
            Assert.Equal("I gone", Window.Text);
            Run(CycleVerbId);
            Assert.Equal("I go", Window.Text);
        }
    }
}
