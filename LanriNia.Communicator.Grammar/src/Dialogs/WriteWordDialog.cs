/*
 * Lets the user pick a language grammar and then one of its word classes. The constructor fills
 * the grammar list from GrammarHandler and selects the given grammar and word class. Whenever the
 * grammar selection index changes, OnLanguageGrammarChanged refills the word class list. The two
 * properties return the combos' current selections, so callers read them after ShowDialog returns
 * OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.Grammar.Properties;
using LanriNia.Communicator.Grammar.UserControls;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.Dialogs
{
    internal class WriteWordDialog : PluginUtilities.CommandDialog
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private LanguageGrammarsComboBox _languageGrammarsCombo;
        private WordClassesComboBox _wordClassesCombo;

        internal LanguageGrammar LanguageGrammar
        {
            get { return _languageGrammarsCombo.SelectedItem; }
        }

        internal WordClass WordClass
        {
            get { return _wordClassesCombo.SelectedItem; }
        }

        internal WriteWordDialog(GrammarHandler grammarHandler, LanguageGrammar languageGrammar, WordClass wordClass)
        {
            InitializeComponent();
            _languageGrammarsCombo.Items = grammarHandler.GetLanguageGrammars();
            _languageGrammarsCombo.SelectedItem = languageGrammar;
            // The word class is selected after the grammar, so the list can already hold that
            // grammar's classes.
            _wordClassesCombo.SelectedItem = wordClass;
        }

        private void OnLanguageGrammarChanged(object sender, EventArgs e)
        {
            // Runs on each grammar selection change and replaces the word class items with the
            // selected grammar's classes.
            _wordClassesCombo.Items = (LanguageGrammar).GetWordClasses();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(WriteWordDialog));
            label1 = new Label();
            label2 = new Label();
            _languageGrammarsCombo = new LanguageGrammarsComboBox();
            _wordClassesCombo = new WordClassesComboBox();
            SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(_cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(_okButton, "_okButton");
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // _languageGrammarsCombo
            // 
            _languageGrammarsCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            _languageGrammarsCombo.FormattingEnabled = true;
            resources.ApplyResources(_languageGrammarsCombo, "_languageGrammarsCombo");
            _languageGrammarsCombo.Name = "_languageGrammarsCombo";
            _languageGrammarsCombo.SelectedIndexChanged += OnLanguageGrammarChanged;
            // 
            // _wordClassesCombo
            // 
            _wordClassesCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            _wordClassesCombo.FormattingEnabled = true;
            resources.ApplyResources(_wordClassesCombo, "_wordClassesCombo");
            _wordClassesCombo.Name = "_wordClassesCombo";
            // 
            // WriteWordDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label2);
            Controls.Add(_languageGrammarsCombo);
            Controls.Add(label1);
            Controls.Add(_wordClassesCombo);
            Name = "WriteWordDialog";
            Controls.SetChildIndex(_wordClassesCombo, 0);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(_languageGrammarsCombo, 0);
            Controls.SetChildIndex(label2, 0);
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
