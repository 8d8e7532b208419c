/*
 * Implements a script command that loads a word prediction dictionary. The dictionary is either
 * the one named in the command's stored properties or the one shown on the pressed word list
 * button. Execute turns word prediction on when the handler allows it and loads a dictionary only
 * if it differs from the current one. It then refreshes the word list and prediction buttons.
 * ShowDialog edits the properties through LoadWordListCommandDialog, and GetDetails summarizes
 * them; each method falls back to the as-listed scheme and an empty name when a property is
 * missing.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.WordPrediction.Properties;

namespace LanriNia.Communicator.WordPrediction
{
    public class LoadWordListCommand : PluginCommandClass<WordPredictionPlugin>
    {
        /// <summary>
        /// These are the property keys for the scheme, stored as its integer value, and for the
        /// dictionary name.
        /// </summary>
        public const string PropDictionaryLoadScheme = "DictionaryLoadScheme";
        public const string PropDictionaryName = "DictionaryName";

        public enum DictionaryLoadScheme { LoadAsListed, LoadByName };

        public const string CommandID = "{135FBC1C-072F-4a1d-A22E-D603829D7B85}";

        public LoadWordListCommand()
            : base(CommandID, WPRes.LOAD_WORD_LIST, WPRes.LOAD_WORD_LIST_DESCRIPTION, WPRes.WORD_PREDICTION_SCRIPT_TAB_TEXT, WPRes.Dictionary)
        {
            this.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayDocument displayDoc = this.Document.DisplayDocument;
            VSCommunicatorLib.DisplayButton pressedButton = null;

            // Reading PressedButton can throw. The error is shown and pressedButton stays null,
            // which skips the as-listed branch below.
            try
            {
                pressedButton = displayDoc.PressedButton;
            }
            catch ( Exception ex )
            {
                ExceptionHandler.ShowException(ex);
            }

            DictionaryLoadScheme scheme = (DictionaryLoadScheme)GetPropertyValue(properties, PropDictionaryLoadScheme, (int)DictionaryLoadScheme.LoadAsListed);

            VSCommunicatorLib.WordPrediction wp = displayDoc.Application.Tools.WordPrediction;

            if (scheme == DictionaryLoadScheme.LoadByName)
            {
                if (!wp.Active && this.Document.Handler.AllowActivate)
                {
                    wp.Active = true;
                }

                string dictionaryName = GetPropertyValue(properties, PropDictionaryName, "");

                // Loading is skipped when the requested dictionary is already the loaded one.
                if (dictionaryName != wp.LoadedWordList)
                {
                    wp.LoadWordList(dictionaryName);
                }
            }
            else if (pressedButton != null) // Loading in SetupView may result in pressedButton being null
            {
                if (!wp.Active && this.Document.Handler.AllowActivate)
                {
                    wp.Active = true;
                }

                // The button maps to a dictionary index: its position among word list buttons on
                // the page, plus the scroll level times the number of such buttons per page. For
                // example, a highest list index of 4 gives 5 buttons per page, and scroll level 2
                // gives an offset of 10. A button with ListIndex 3 then selects dictionary 13.
                int buttonOffset = pressedButton.ButtonType.ListIndex;
                int buttonCountForType = displayDoc.Display.ActivePage.GetHighestListIndexByType(WordListButtonType.ButtonTypeID) + 1;
                int scrollOffset = this.Document.Handler.WordListScrollLevel * buttonCountForType;
                int buttonIndex = buttonOffset + scrollOffset;
                // An index past the end of the dictionary list, as on a partly filled last page,
                // loads nothing. Pressing the button of the dictionary already loaded also loads
                // nothing.
                if (buttonIndex >= 0 && buttonIndex < wp.WordListCount && this.Document.Handler.GetWordListName(buttonIndex) != wp.LoadedWordList)
                {
                    wp.LoadWordList(this.Document.Handler.GetWordListName(buttonIndex));
                }
            }

            // The refresh runs whether or not a dictionary was loaded, so both button kinds are
            // redrawn from the current word prediction state.
            VSCommunicatorLib.ButtonTypeHandler buttonTypeHandler = displayDoc.Application.Tools.ButtonTypeHandler;

            // Update all word list buttons.
            buttonTypeHandler.UpdateButtonsByType(WordListButtonType.ButtonTypeID);

            // Update all Predictions buttons.
            buttonTypeHandler.UpdateButtonsByType(PredictionButtonType.ButtonTypeID);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            LoadWordListCommandDialog dialog = new LoadWordListCommandDialog(this.Document);
            dialog.DialogText = this.Name;

            dialog.LoadScheme = (DictionaryLoadScheme)GetPropertyValue(properties, PropDictionaryLoadScheme, (int)DictionaryLoadScheme.LoadAsListed);
            dialog.DictionaryName = GetPropertyValue(properties, PropDictionaryName, "");

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The list is rebuilt from scratch. The name is stored only for LoadByName, so an
                // as-listed command carries no leftover name.
                properties.Clear();
                properties.Add(new PropertyClass(PropDictionaryLoadScheme, ((int)dialog.LoadScheme).ToString()));

                if (dialog.LoadScheme == DictionaryLoadScheme.LoadByName)
                {
                    properties.Add(new PropertyClass(PropDictionaryName, dialog.DictionaryName));
                }

                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            DictionaryLoadScheme scheme = (DictionaryLoadScheme)GetPropertyValue(properties, PropDictionaryLoadScheme, (int)DictionaryLoadScheme.LoadAsListed);

            string dictionaryName = GetPropertyValue(properties, PropDictionaryName, "");

            // As-listed commands show a fixed text. Otherwise the dictionary name replaces the
            // "%1" placeholder in the resource text.
            if (scheme == DictionaryLoadScheme.LoadAsListed)
            {
                return WPRes.DICTIONARY_AS_LISTED;
            }

            string translatedText;

            translatedText = WPRes.DICTIONARY_INSERT_NAME;
            translatedText = translatedText.Replace("%1", dictionaryName);

            return translatedText;
        }
    }
}
