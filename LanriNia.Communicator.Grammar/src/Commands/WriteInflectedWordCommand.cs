/*
 * Replaces the word at the caret in the active message window with the text of the pressed display
 * button, and tags the word with the inflection form set on that button's type. Execute reads the
 * pressed button and wraps its button type's properties in InflectedWordButtonTypeProperties. It
 * stops silently at each missing piece, except a missing grammar, which shows a message box. The
 * word's grammar information comes from the word group itself, or failing that from a lookup by
 * its text and the configured word class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.Grammar.CustomProperties;
using LanriNia.Communicator.Grammar.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.Commands
{
    internal class WriteInflectedWordCommand : PluginCommandClass<GrammarDocument>
    {
        internal const String CommandID = "{292B6081-FE7A-486F-8D40-AA25C89E16DF}";

        internal WriteInflectedWordCommand()
            : base(CommandID, GrammarRes.WriteInflectedWordCommandName, GrammarRes.WriteInflectedWordCommandDescription, GrammarRes.Grammar, GrammarRes.WriteWord)
        {
            ButtonOnlyCommand = true;
        }

        /// <summary>
        /// Returns null when there is no button or it has no button type; otherwise the button
        /// type's properties are copied into a new list and wrapped.
        /// </summary>
        private InflectedWordButtonTypeProperties GetButtonTypeProperties(DisplayButton button)
        {
            if (button == null)
            {
                return null;
            }
            var buttonType = button.ButtonType;
            if (buttonType == null)
            {
                return null;
            }
            return new InflectedWordButtonTypeProperties(Document.GrammarHandler, buttonType.GetProperties().ToList());
        }

        public override void Execute(List<IProperty> propertiesList)
        {
            DisplayButton pressedButton = Document.DisplayDocument.PressedButton;
            InflectedWordButtonTypeProperties properties = GetButtonTypeProperties(pressedButton);

            if (properties == null)
            {
                return;
            }
            
            if (properties.LanguageGrammar == null)
            {
                // A grammar id that is stored but cannot be resolved gets a different message from
                // having no grammar id at all.
                if (properties.HasLanguageGrammarBeenSet())
                {
                    CommunicatorMessageBox.Show(Name, GrammarRes.ErrorMissingDatabase);
                }
                else
                {
                    CommunicatorMessageBox.Show( Name, GrammarRes.ErrorNoDatabase);
                }
                return;
            }

            string buttonText = pressedButton.TextObject.Text;

            if (string.IsNullOrEmpty(buttonText))
            {
                return;
            }

            Tools tools = Document.DisplayDocument.Application.Tools;
            MessageWindow messageWindow = tools.MessageWindowCollection.ActiveMessageWindow;
            MessageWindowWordGroup wordGroup = messageWindow.GetWordGroupAt(messageWindow.CaretPosition);

            if (wordGroup == null)
            {
                return;
            }

            // An existing WordInfo on the group is reused and changed in place below; only when
            // there is none is the word looked up by its text.
            WordInfo wordInfo = wordGroup.WordInfo ?? 
                properties.LanguageGrammar.GetWordInfoOfWordWithWordClass(wordGroup.Text,
                                                                                                 properties.
                                                                                                     WordClass);
            if (wordInfo == null)
            {
                return;
            }

            wordInfo.InflectionForm = properties.InflectionForm;
            GrammarDocument.IgnoreMessageWindowNotifies = true;
            var text = wordGroup.Text;
            // The new text is the button text passed through CopyCaseStructureFrom with the old
            // word text, and the change happens while IgnoreMessageWindowNotifies is true.
            wordGroup.Text = buttonText.CopyCaseStructureFrom(text);
            GrammarDocument.IgnoreMessageWindowNotifies = false;
            wordGroup.WordInfo = wordInfo;
        }
    }
}
