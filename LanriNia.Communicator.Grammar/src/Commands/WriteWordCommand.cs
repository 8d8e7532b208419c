/*
 * Writes the pressed button's text and picture into the active message window. It then tags the
 * new word group with word info looked up in the configured language grammar for the configured
 * word class. Settings come from the property list through WriteWordCommandProperties, and
 * ShowDialog edits them with WriteWordDialog. After every write in Execute, buttons of the
 * sentence button type are updated.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Grammar.CustomProperties;
using LanriNia.Communicator.Grammar.Dialogs;
using LanriNia.Communicator.Grammar.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;
using Res = LanriNia.Communicator.Grammar.Properties.GrammarRes;

namespace LanriNia.Communicator.Grammar.Commands
{
    internal class WriteWordCommand : PluginCommandClass<GrammarDocument>
    {
        private const string CommandID = "{B0A700C9-9252-4D09-8B8C-ADBFBF11E9E7}";
        /// <summary>
        /// Button type passed to UpdateButtonsByType after each write.
        /// </summary>
        private const string SentenceButtonTypeID = "{C1D8F57D-50AF-47F9-B17A-A8871AE4D464}";

        internal WriteWordCommand()
            : base(CommandID, Res.WriteWordCommandName, Res.WriteWordCommandDescription, Res.Grammar, Grammar.Properties.GrammarRes.WriteWord)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> propertyList)
        {
            DisplayDocument displayDocument = Plugin.DisplayDocument;
            Tools tools = displayDocument.Application.Tools;
            var customProperties = new WriteWordCommandProperties(Document.GrammarHandler, propertyList);

            LanguageGrammar languageGrammar = customProperties.LanguageGrammar;
            // Execute stops only when no grammar was ever stored. If one was stored but now
            // resolves to null, the word is still written, just without word info.
            if (languageGrammar == null && (!customProperties.HasLanguageGrammarBeenSet()))
            {
                CommunicatorMessageBox.Show(Name, Res.ErrorNoDatabase);
                return;
            }

            DisplayButton pressedButton = displayDocument.PressedButton;
            // Without a pressed button there is nothing to write.
            if (pressedButton == null)
            {
                return;
            }
            string buttonText = pressedButton.TextObject.Text;
            string picture = pressedButton.PictureFileName;
            MessageWindow messageWindow = tools.MessageWindowCollection.ActiveMessageWindow;
            // This static flag is raised only around the write, so the document skips the
            // message-window notifications caused by this command's own write.
            GrammarDocument.IgnoreMessageWindowNotifies = true;
            MessageWindowWordGroup wordGroup = WriteWord(messageWindow, buttonText, picture);
            GrammarDocument.IgnoreMessageWindowNotifies = false;

            if (wordGroup != null && languageGrammar != null)
            {
                // The lookup uses the button text, not the picture, together with the stored word
                // class.
                WordInfo wordInfo = languageGrammar.GetWordInfoOfWordWithWordClass(buttonText, customProperties.WordClass);
                wordGroup.WordInfo = wordInfo;
            }

            // This runs whether or not word info was attached.
            ButtonTypeHandler buttonTypeHandler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
            buttonTypeHandler.UpdateButtonsByType(SentenceButtonTypeID);
        }

        private static MessageWindowWordGroup WriteWord(MessageWindow messageWindow, string buttonText, string pictureName)
        {
            // A null picture name becomes an empty string before Write.
            pictureName = pictureName ?? "";
            messageWindow.Write(buttonText, pictureName, buttonText);
            // Reads back the word group at the caret after writing; a null result leaves Execute
            // without word info to attach.
            return messageWindow.GetWordGroupAt(messageWindow.CaretPosition);
        }

        public override bool ShowDialog(List<IProperty> propertyList)
        {
            var customProperties = new WriteWordCommandProperties(Document.GrammarHandler, propertyList);
            // The dialog cannot open without a resolvable grammar. A stored but unresolvable
            // grammar gets ErrorMissingDatabase, a grammar never stored gets ErrorNoDatabase, and
            // both return false.
            if (customProperties.LanguageGrammar == null)
            {
                if (customProperties.HasLanguageGrammarBeenSet())
                {
                    CommunicatorMessageBox.Show(Name, Res.ErrorMissingDatabase);
                }
                else
                {
                    CommunicatorMessageBox.Show(Name, Res.ErrorNoDatabase);
                }
                return false;
            }
            var dialog = new WriteWordDialog(Document.GrammarHandler, customProperties.LanguageGrammar,
                                             customProperties.WordClass);
            dialog.DialogText = Name;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The choices are stored through the wrapper built over propertyList; on cancel
                // nothing is assigned.
                customProperties.LanguageGrammar = dialog.LanguageGrammar;
                customProperties.WordClass = dialog.WordClass;
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> propertyList)
        {
            var customProperties = new WriteWordCommandProperties(Document.GrammarHandler, propertyList);
            if (customProperties.LanguageGrammar == null)
            {
                // Details fall back to the missing-database text when no grammar resolves.
                return Res.ErrorMissingDatabase;
            }
            return string.Format(Res.WriteWordCommandInfo, customProperties.LanguageGrammar.Name,
                                 customProperties.WordClass.Name);
        }
    }
}
