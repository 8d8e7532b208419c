/*
 * Button type for a paged list of word-prediction word lists: each list button shows the word list
 * at its list index plus the handler's scroll offset, labelled with the list's name and a marker
 * when it is the loaded one. Buttons past the last word list are blanked. Before each update it
 * may switch word prediction on, and on first use copies the selected-item colours from plugin
 * properties into the handler. GetSelectedItemButtonAttributes later returns those colours for the
 * button whose list is loaded. New buttons get WritePredictedTextCommand as their default command.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.WordPrediction.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.WordPrediction
{
    class WordListButtonType : SelectableListButtonTypeClass<WordPredictionPlugin>
    {
        public static string ButtonTypeID
        {
            get { return "{7A23BAE9-3384-49b8-B924-F0A60B1F6717}"; }
        }

        public WordListButtonType()
            : base(ButtonTypeID, WPRes.WORD_LIST_BUTTON_TYPE, WPRes.WORD_LIST_BUTTON_TYPE_DESCRIPTION, WPRes.WORD_PREDICTION_SCRIPT_TAB_TEXT, WPRes.Dictionary)
        {
            IsList = true;
            DefaultCommands = new List<string>();
            DefaultCommands.Add(WritePredictedTextCommand.CommandID);
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            if (Document != null && Document.DisplayDocument != null)
            {
                DisplayDocument document = Document.DisplayDocument;
                DisplayButton displayButton = document.Display.GetButtonFromID(buttonID);
                if (displayButton != null)
                {
                    // The page size is the highest list index of this type plus one. Example: with
                    // 4 list buttons and scroll level 2, the offset is 8, so the button with list
                    // index 1 shows word list 9 (zero-based).
                    int buttonCount = document.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
                    int offset = Document.Handler.WordListScrollLevel * buttonCount;
                    int index = offset + displayButton.ButtonType.ListIndex;
                    VSCommunicatorLib.WordPrediction wordPrediction = document.Application.Tools.WordPrediction;
                    // Buttons beyond the last word list get empty text, so a partly filled last
                    // page shows blank buttons.
                    if (index >= 0 && index < wordPrediction.WordListCount)
                    {
                        string name = Document.Handler.GetWordListName(index);
                        string labelName;
                        // The loaded list gets the WPRes.Active text appended to its name.
                        if (Document.Handler.IsWordListLoaded(index))
                        {
                            labelName = name + WPRes.Active;
                        }
                        else
                        {
                            labelName = name;
                        }
                        displayButton.TextObject.Text = labelName;
                        displayButton.TextObject.WordEllipsis = true;
                    }
                    else
                    {
                        displayButton.TextObject.Text = string.Empty;
                    }
                }
            }
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            DisplayDocument document = Document.DisplayDocument;
            VSCommunicatorLib.WordPrediction wordPrediction = document.Application.Tools.WordPrediction;
            // Activation happens only when the handler's AllowActivate is true, meaning the
            // display is running and Enabled has not been cleared.
            if (!wordPrediction.Active)
            {
                if (Document.Handler.AllowActivate)
                {
                    // Activate word prediction
                    wordPrediction.Active = true;
                }
            }

            // The colours are read once, from whichever button is updated first, and reused until
            // IsInitialized is reset. Convert.ToInt32 throws a FormatException if the property
            // text is not a number.
            if (!Document.Handler.IsInitialized)
            {
                string selectedBackGroundColor = GetPluginPropertyValue(DictionaryListSelectedBackgroundColor.PluginPropertyID, button);
                Document.Handler.SelectedBackGroundColor = Convert.ToInt32(selectedBackGroundColor);
                string selectedBorderColor = GetPluginPropertyValue(DictionaryListSelectedBorderColor.PluginPropertyID, button);
                Document.Handler.SelectedBorderColor = Convert.ToInt32(selectedBorderColor);

                Document.Handler.IsInitialized = true;
            }
        }

        /// <summary>
        /// Both colours come straight from the handler, so they are whatever OnBeforeUpdateButton
        /// stored there.
        /// </summary>
        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            ButtonAttributes result = new ButtonAttributes();

            result.BorderColor = Document.Handler.SelectedBorderColor;
            result.BGColor = Document.Handler.SelectedBackGroundColor;

            return result;
        }

        /// <summary>
        /// The scroll offset is added to the index before it is passed to IsWordListLoaded.
        /// </summary>
        protected override bool IsSelectedItem(int buttonListIndex)
        {
            int buttonCount = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
            int index = Document.Handler.WordListScrollLevel * buttonCount + buttonListIndex;
            // A button counts as selected when its list is the currently loaded one; indexes
            // outside the word list range give false.
            if (Document.Handler.IsWordListLoaded(index))
            {
                return true;
            }
            return false;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            if (Document != null && Document.DisplayDocument != null)
            {
                DisplayDocument document = Document.DisplayDocument;
                DisplayButton displayButton = document.Display.GetButtonFromID(buttonID);
                if (displayButton != null)
                {
                    // The setup view shows a one-based label, so list index 0 appears as the
                    // word-list text followed by 1.
                    displayButton.FixedSetupViewText = WPRes.WordList + " " + (displayButton.ButtonType.ListIndex + 1);
                    displayButton.LockNormalText = true;
                }
            }
        }
    }
}
