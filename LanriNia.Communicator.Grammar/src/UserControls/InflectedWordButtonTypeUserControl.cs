/*
 * A button properties panel with three chained drop-down lists: language grammar, then word class
 * within it, then inflection form within that word class. Picking a grammar refills the word class
 * list and picking a word class refills the inflection form list, through SelectedIndexChanged
 * handlers wired in InitializeComponent. The three internal properties read the current selection
 * of each list.
 */
using System;
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.UserControls
{
    public class InflectedWordButtonTypeUserControl : ButtonPropertiesUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private LanguageGrammarsComboBox _languageGrammarsCombo;
        private System.Windows.Forms.Label label1;
        private WordClassesComboBox _wordClassesCombo;
        private System.Windows.Forms.Label label2;
        private InflectionFormComboBox _inflectionFormsCombo;
        private System.Windows.Forms.Label label3;

        internal LanguageGrammar LanguageGrammar { get { return _languageGrammarsCombo.SelectedItem; } }
        internal WordClass WordClass { get { return _wordClassesCombo.SelectedItem; } }
        internal InflectionForm InflectionForm { get { return _inflectionFormsCombo.SelectedItem; } }

        /// <summary>
        /// The grammar list is filled from grammarHandler and selected first, then the word class,
        /// then the inflection form; this order matters because each lower list is filled only by
        /// the change handler of the list above it.
        /// </summary>
        public InflectedWordButtonTypeUserControl(GrammarHandler grammarHandler, LanguageGrammar languageGrammar,
                                                  WordClass wordClass, InflectionForm inflectionForm)
        {
            InitializeComponent();

            _languageGrammarsCombo.Items = grammarHandler.GetLanguageGrammars();
            _languageGrammarsCombo.SelectedItem = languageGrammar;

            _wordClassesCombo.SelectedItem = wordClass;
            _inflectionFormsCombo.SelectedItem = inflectionForm;
        }

        private void OnLanguageGrammarChanged(object sender, EventArgs e)
        {
            // Replaces the whole word class list with the classes of the newly selected grammar.
            _wordClassesCombo.Items = _languageGrammarsCombo.SelectedItem.GetWordClasses();
        }

        private void OnWordClassChanged(object sender, EventArgs e)
        {
            // Replaces the inflection form list with the forms of the newly selected word class,
            // so the list never mixes forms from different classes.
            _inflectionFormsCombo.Items = _wordClassesCombo.SelectedItem.GetInflectionForms();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InflectedWordButtonTypeUserControl));
            this._languageGrammarsCombo = new LanguageGrammarsComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._wordClassesCombo = new WordClassesComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this._inflectionFormsCombo = new InflectionFormComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _languageGrammarsCombo
            // 
            this._languageGrammarsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._languageGrammarsCombo.FormattingEnabled = true;
            resources.ApplyResources(this._languageGrammarsCombo, "_languageGrammarsCombo");
            this._languageGrammarsCombo.Name = "_languageGrammarsCombo";
            this._languageGrammarsCombo.SelectedIndexChanged += new System.EventHandler(this.OnLanguageGrammarChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _wordClassesCombo
            // 
            this._wordClassesCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._wordClassesCombo.FormattingEnabled = true;
            resources.ApplyResources(this._wordClassesCombo, "_wordClassesCombo");
            this._wordClassesCombo.Name = "_wordClassesCombo";
            this._wordClassesCombo.SelectedIndexChanged += new System.EventHandler(this.OnWordClassChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _inflectionFormsCombo
            // 
            this._inflectionFormsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._inflectionFormsCombo.FormattingEnabled = true;
            resources.ApplyResources(this._inflectionFormsCombo, "_inflectionFormsCombo");
            this._inflectionFormsCombo.Name = "_inflectionFormsCombo";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // InflectedWordButtonTypeUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this._inflectionFormsCombo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._wordClassesCombo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._languageGrammarsCombo);
            this.Name = "InflectedWordButtonTypeUserControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
