/*
 * Lets the user pick a variable name and a language grammar; both values live in the form's
 * controls and are read and set directly through them.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.Dialogs
{
    public partial class CopyWordClassToVariableCommandDialog : CommandDialog
    {
        public CopyWordClassToVariableCommandDialog(IEnumerable<LanguageGrammar> grammarHandler)
        {
            InitializeComponent();
            // The supplied grammars become the combo box's choices.
            _languageGrammars.Items = grammarHandler;
        }

        internal string VariableName
        {
            get { return _variableNameTextBox.Text; }
            set { _variableNameTextBox.Text = value; }
        }

        internal LanguageGrammar LanguageGrammar
        {
            get { return _languageGrammars.SelectedItem; }
            set { _languageGrammars.SelectedItem = value; }
        }
    }
}
