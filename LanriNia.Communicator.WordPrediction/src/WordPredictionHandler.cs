/*
 * Shared state for the word prediction plugin: selected-item colours, a first-use flag, the
 * Enabled and display-running flags that together gate activation, and the word list scroll level.
 * The scroll methods keep the level between 0 and a maximum derived from the number of word lists
 * and list buttons on the active page. Lookups go through Plugin.DisplayDocument, so Plugin must
 * be set before they are called; only GetButtonCount checks for a null Plugin.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.WordPrediction
{
    public class WordPredictionHandler
    {
        private int _selectedBackGroundColor;
        private int _selectedBorderColor;
        private bool _isInitialized;
        /// <summary>
        /// Both flags start true, so activation is allowed until one of them is cleared.
        /// </summary>
        private bool _enabled = true;
        private bool _isDisplayRunning = true;
        private PluginClass _plugin;
        private int _wordListScrollLevel;

        public WordPredictionHandler()
        {
            WordListScrollLevel = 0;
        }

        public int SelectedBackGroundColor
        {
            set { _selectedBackGroundColor = value; }
            get { return _selectedBackGroundColor; }
        }

        public int SelectedBorderColor
        {
            set { _selectedBorderColor = value; }
            get { return _selectedBorderColor; }
        }

        public bool IsInitialized
        {
            set { _isInitialized = value; }
            get { return _isInitialized; }
        }

        public bool Enabled
        {
            set { _enabled = value; }
            get { return _enabled; }
        }

        public bool AllowActivate
        {
            get
            {
                return _isDisplayRunning && _enabled;
            }
        }

        public bool IsDisplayRunning
        {
            get { return _isDisplayRunning; }
            set { _isDisplayRunning = value; }
        }

        public PluginClass Plugin
        {
            get { return _plugin; }
            set { _plugin = value; }
        }

        public int WordListScrollLevel
        {
            get { return _wordListScrollLevel; }
            set { _wordListScrollLevel = value; }
        }

        public void ScrollWordListDown()
        {
            WordListScrollLevel++;
            // Clamping with the maximum can also lower the level if the maximum has shrunk below
            // the current level.
            WordListScrollLevel = Min(WordListScrollLevel, GetMaxWordListScrollLevel());
        }

        public void ScrollWordListUp()
        {
            WordListScrollLevel--;
            // Scrolling up never goes below the first page.
            if (WordListScrollLevel < 0)
            {
                WordListScrollLevel = 0;
            }
        }

        public int GetMaxWordListScrollLevel()
        {
            DisplayDocument document = Plugin.DisplayDocument;
            if (document != null)
            {
                VSCommunicatorLib.WordPrediction wordPrediction = document.Application.Tools.WordPrediction;
                int buttonCount = GetButtonCount(WordListButtonType.ButtonTypeID);
                if (wordPrediction != null && buttonCount > 0)
                {
                    // Integer division of the last list's zero-based index by the page size.
                    // Example: 10 lists with 4 buttons gives (10-1)/4 = 2, so the pages start at
                    // lists 0, 4 and 8.
                    return (wordPrediction.WordListCount - 1) / buttonCount;
                }
            }
            // Falls back to 0 when there is no document, no word prediction object or no list
            // buttons.
            return 0;
        }

        private int Min(int x, int y)
        {
            if (x < y)
            {
                return x;
            }
            return y;
        }

        public VSCommunicatorLib.WordPrediction GetWordPrediction()
        {
            DisplayDocument document = Plugin.DisplayDocument;
            return document.Application.Tools.WordPrediction;
        }

        public int GetButtonCount(string buttonTypeID)
        {
            if (Plugin != null)
            {
                DisplayDocument document = Plugin.DisplayDocument;
                if (document != null)
                {
                    // The count is the highest list index of that type on the active page plus
                    // one.
                    return document.Display.ActivePage.GetHighestListIndexByType(buttonTypeID) + 1;
                }
            }
            return 0;
        }

        public string GetWordListName(int index)
        {
            DisplayDocument document = Plugin.DisplayDocument;
            if (document != null)
            {
                VSCommunicatorLib.WordPrediction wordPrediction = document.Application.Tools.WordPrediction;
                short s = (short)index;
                // Returns an empty name when there is no document or the index is outside 0 to
                // WordListCount-1.
                if (s >= 0 && s < wordPrediction.WordListCount)
                {
                    return wordPrediction.GetWordListName(s);
                }
            }
            return "";
        }

        public bool IsWordListLoaded(int index)
        {
            DisplayDocument document = Plugin.DisplayDocument;
            if (document != null)
            {
                VSCommunicatorLib.WordPrediction wordPrediction = document.Application.Tools.WordPrediction;
                short s = (short)index;
                if (s >= 0 && s < wordPrediction.WordListCount)
                {
                    string name = wordPrediction.GetWordListName(s);
                    // A list counts as loaded by name comparison with LoadedWordList, so any list
                    // whose name matches counts.
                    if (name == wordPrediction.LoadedWordList)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
