/*
 * Status button that shows which word lists the list buttons currently display, as a one-based
 * "start-end of total" text. It uses the same page size and scroll level as WordListButtonType, so
 * the text matches what those buttons show.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.WordPrediction.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.WordPrediction
{
    class WordListScrollStatusButtonType :
        PluginButtonTypeClass<WordPredictionPlugin>
    {
        public static string ButtonTypeID
        {
            get { return "{88A40D9A-CC5F-4d3f-B853-CE4925006735}"; }
        }

        public WordListScrollStatusButtonType()
            : base(ButtonTypeID, WPRes.WORD_LIST_SCROLL_STATUS, WPRes.WORD_LIST_SCROLL_STATUS_DESCRIPTION, WPRes.WORD_PREDICTION_SCRIPT_TAB_TEXT, WPRes.Dictionary)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayDocument document = Document.DisplayDocument;
            DisplayButton button = document.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int buttonCount = document.Display.ActivePage.GetHighestListIndexByType(WordListButtonType.ButtonTypeID) + 1;
                // Example: with 4 list buttons and scroll level 1, startIndex is 5 and endIndex is
                // 8.
                int startIndex = Document.Handler.WordListScrollLevel * buttonCount + 1;
                int endIndex = startIndex + buttonCount - 1;
                VSCommunicatorLib.WordPrediction wordPrediction = document.Application.Tools.WordPrediction;
                if (wordPrediction.WordListCount > 0)
                {
                    // The end is clipped to the total, so with 6 word lists the text reads "5-6 of
                    // 6".
                    if (wordPrediction.WordListCount < endIndex)
                    {
                        endIndex = wordPrediction.WordListCount;
                    }
                    button.TextObject.Text = startIndex + "-" + endIndex + " " + WPRes.of + " " + wordPrediction.WordListCount;
                }
                else
                {
                    // With no word lists at all, the fixed WPRes.ZeroOfZero text is shown.
                    button.TextObject.Text = WPRes.ZeroOfZero;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // Setup view shows a fixed placeholder instead of live numbers.
                button.FixedSetupViewText = WPRes.xyOfz;
                button.LockNormalText = true;
            }
        }

    }
}
