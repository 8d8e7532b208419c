/*
 * Lets the user choose a language grammar, a word class within it and an inflection form within
 * that word class, plus a variable name. The three combo boxes cascade: choosing a grammar refills
 * the word-class list, and choosing a word class refills the inflection-form list. All state lives
 * in the controls themselves, and the properties simply read or write their selections.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.Dialogs
{
    public partial class CopyWordInFormToVariable : CommandDialog
    {
        public CopyWordInFormToVariable(GrammarHandler grammarHandler,
            LanguageGrammar languageGrammar, WordClass wordClass, InflectionForm inflectionForm,
            string variableName)
        {
            InitializeComponent();
            // The grammar list must be filled before any selection is set, because the
            // LanguageGrammar setter can only select an item that is already in the list.
            _languageGrammarsCombo.Items = grammarHandler.GetLanguageGrammars();
            // Selections are set in grammar, word class, form order because each later list is
            // filled only when the previous combo's selection-change handler runs.
            this.LanguageGrammar = languageGrammar;
            this.WordClass = wordClass;
            this.InflectionForm = inflectionForm;
            this.VariableName = variableName;
        }
        /// <summary>
        /// Passes the text box contents through unchanged, so an empty name is returned as an empty
        /// string.
        /// </summary>
        internal string VariableName 
        { 
            get
            {
                return _variableNameTextBox.Text;
            }
            set
            {
                _variableNameTextBox.Text = value;
            }
        }
        internal LanguageGrammar LanguageGrammar
        {
            get
            {
                return _languageGrammarsCombo.SelectedItem;
            }
            set
            {
                _languageGrammarsCombo.SelectedItem = value;
            }
        }
        internal WordClass WordClass
        {
            get
            {
                return _wordClassesCombo.SelectedItem;
            }
            set
            {
                _wordClassesCombo.SelectedItem = value;
            }
        }
        internal InflectionForm InflectionForm
        {
            get
            {
                return _inflectionFormCombo.SelectedItem;
            }
            set
            {
                _inflectionFormCombo.SelectedItem = value;
            }
        }
        /// <summary>
        /// Uses the LanguageGrammar property, which reads this combo's selection, so the word-class
        /// list always follows the grammar now selected.
        /// </summary>
        private void _languageGrammarsCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _wordClassesCombo.Items = LanguageGrammar.GetWordClasses();
        }

        /// <summary>
        /// Refills the inflection forms from the newly selected word class, which completes the
        /// cascade begun by a grammar change.
        /// </summary>
        private void _wordClassesCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _inflectionFormCombo.Items = WordClass.GetInflectionForms();
        }
    }
}
