/*
 * Defines a grammar button type whose label shows an inflected form of the word at the caret in
 * the active message window. Each method rebuilds an InflectedWordButtonTypeProperties wrapper
 * from the document's grammar handler and the stored property list, so the chosen language
 * grammar, word class and inflection form reach the code only through that list. UpdateButton
 * fills the live label and UpdateButtonSetupView fills the setup-mode text. StartEdit must run
 * before StopEdit, because StartEdit leaves the editor control or the incoming list in fields that
 * StopEdit reads back.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Grammar.Commands;
using LanriNia.Communicator.Grammar.CustomProperties;
using LanriNia.Communicator.Grammar.Properties;
using LanriNia.Communicator.Grammar.UserControls;
using LanriNia.Communicator.PluginBase;
using System.Collections.Generic;
using System.Drawing;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.ButtonTypes
{
    class InflectedWordButtonType : PluginButtonTypeClass<GrammarDocument>
    {
        #region Member Variables

        internal const string ID = "{C1D8F57D-50AF-47F9-B17A-A8871AE4D464}";
        /// <summary>
        /// Editor created by StartEdit when a grammar resolves; StopEdit reads the user's choices
        /// from it and then clears it.
        /// </summary>
        private InflectedWordButtonTypeUserControl _userControl;
        /// <summary>
        /// Holds the property list StartEdit received when no grammar resolved, and StopEdit
        /// returns it unchanged in that case so the button keeps its settings.
        /// </summary>
        private List<IProperty> _originalProperties = new List<IProperty>();

        #endregion

        #region Constructor

        internal InflectedWordButtonType()
            : base(ID,
                GrammarRes.InflectedFormButtonTypeName,
                GrammarRes.InflectedFormButtonTypeDescription,
                GrammarRes.Grammar,
                GrammarRes.WriteWord)
        {
            // New buttons of this type get the command that writes their word by default.
            DefaultCommands = new List<string>(
                    new[]
                        {
                            WriteInflectedWordCommand.CommandID
                        }
                );
        }

        #endregion
        #region Methods

        /// <summary>
        /// Recomputes the live label. It stops early if the button is gone, if no grammar resolves
        /// (showing an error text), if no word group is at the caret, or if the word has no
        /// inflection form. Otherwise it asks the grammar for this button's inflection form of the
        /// caret word.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> propertiesList)
        {
            DisplayDocument displayDocument = Document.DisplayDocument;

            DisplayButton button = displayDocument.Display.GetButtonFromID(buttonID);
            if (button == null)
            {
                return;
            }

            // Cleared before the later early returns, so they leave an empty label rather than the
            // previously shown word.
            button.TextObject.Text = "";

            InflectedWordButtonTypeProperties properties = new InflectedWordButtonTypeProperties(Document.GrammarHandler, propertiesList);

            if (properties.LanguageGrammar == null) 
            {
                // Separates a grammar that was set but did not resolve (missing-database text)
                // from one never chosen (no-database text).
                if (properties.HasLanguageGrammarBeenSet())
                {
                    button.TextObject.Text = GrammarRes.ErrorMissingDatabase;
                }
                else
                {
                    button.TextObject.Text = GrammarRes.ErrorNoDatabase;
                }
                return;
                
            }

            Tools tools = displayDocument.Application.Tools;
            MessageWindow window = tools.MessageWindowCollection.ActiveMessageWindow;
            // With no word group under the caret, the label stays empty.
            MessageWindowWordGroup wordGroup = window.GetWordGroupAt(window.CaretPosition);
            if (wordGroup == null)
            {
                return;
            }

            // Word info already attached to the group wins; only when it is null is the group's
            // text looked up in the grammar, limited to the configured word class.
            WordInfo wordInfo = wordGroup.WordInfo ?? properties.LanguageGrammar.GetWordInfoOfWordWithWordClass(wordGroup.Text,
                                                                                                                properties.WordClass);
            
            if (wordInfo.InflectionForm == null)
            {
                return;
               
            }
            
            String wordId = wordInfo.WordId;
            InflectionForm ifm = properties.InflectionForm;
    
            // Combines the caret word's id with the inflection form configured on this button, not
            // with the form the word itself has.
            string inflectedWord = properties.LanguageGrammar.GetInflectedForm(wordId, ifm);
            button.TextObject.Text = inflectedWord;
        }
        #endregion

        /// <summary>
        /// Sets the text shown while the board is being set up: an error text when no grammar
        /// resolves, otherwise a description built from the configured form's translated name.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> propertiesList)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button == null)
            {
                return;
            }

            //Remove text because it will not we used.
            button.TextObject.Text = "";

            InflectedWordButtonTypeProperties properties = new InflectedWordButtonTypeProperties(Document.GrammarHandler, propertiesList);

            if (properties.LanguageGrammar == null)
            {
                if (properties.HasLanguageGrammarBeenSet())
                {
                    button.FixedSetupViewText = GrammarRes.ErrorMissingDatabase;
                }
                else
                {
                    button.FixedSetupViewText = GrammarRes.ErrorNoDatabase;
                }
                return;
            }

            // The lock is set only on the success path; the error paths leave it as it was.
            button.LockNormalText = true;
            // The translated name of the configured inflection form is passed as the single
            // argument to the resource format string.
            button.FixedSetupViewText = String.Format(GrammarRes.InflectedFormButtonTypeInfo, properties.InflectionForm.TranslatedName);
        }
        #region Methods
        /// <summary>
        /// Builds the editor. With no resolvable grammar it saves the incoming list and returns a
        /// plain control with a red error label. Otherwise it returns a new
        /// InflectedWordButtonTypeUserControl primed with the current grammar, word class and form.
        /// </summary>
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> propertiesList)
        {
            InflectedWordButtonTypeProperties properties = new InflectedWordButtonTypeProperties(Document.GrammarHandler, propertiesList);

            //Visualise that there is no language grammars attached to this document.
            if (properties.LanguageGrammar == null)
            {
                // Clear followed by AddRange makes the saved list mirror only the latest call's
                // entries, not every list seen before.
                _originalProperties.Clear();
                _originalProperties.AddRange(propertiesList);
                ButtonPropertiesUserControl dialog = new ButtonPropertiesUserControl();
                Label label = new Label();
                label.ForeColor = Color.Red;
                // Starts 10 pixels in from the top-left corner and is 10 pixels narrower and
                // shorter than the dialog; for a 300 by 200 dialog it spans from 10,10 to 300,200.
                label.Bounds = new Rectangle(10, 10,
                                                dialog.Bounds.Width - 10,
                                                dialog.Bounds.Height - 10);
                
                if (properties.HasLanguageGrammarBeenSet())
                {
                    label.Text = GrammarRes.ErrorMissingDatabase;
                }
                else
                {
                    label.Text = GrammarRes.ErrorNoDatabase;
                }
                

                dialog.Controls.Add(label);

                return dialog;
            }
            // Kept in a field because StopEdit reads the user's choices from this same instance.
            _userControl = new InflectedWordButtonTypeUserControl(Document.GrammarHandler,
                    properties.LanguageGrammar, properties.WordClass, properties.InflectionForm);

            return _userControl;
        }

        /// <summary>
        /// Builds a fresh wrapper from the grammar handler alone and returns the saved original
        /// list when that wrapper resolves no grammar. Otherwise it copies the editor's grammar,
        /// word class and form into the wrapper and returns its property list.
        /// </summary>
        public override List<IProperty> StopEdit()
        {
            InflectedWordButtonTypeProperties properties = new InflectedWordButtonTypeProperties(Document.GrammarHandler);
            if (properties.LanguageGrammar == null)
            {
                return _originalProperties;
            }
            properties.LanguageGrammar = _userControl.LanguageGrammar;
            properties.WordClass = _userControl.WordClass;
            properties.InflectionForm = _userControl.InflectionForm;

            // Once its values are copied, the editor reference is dropped, so StartEdit has to run
            // again before the next StopEdit on this path.
            _userControl = null;

            return properties.PropertyList;
        }

        #endregion



    }
}
