/*
 * Tracks scroll position for several named lists, each a ScrollInfo keyed by a string id and kept
 * in one list searched linearly. Callers register or update a list's total count and visible
 * window size through SetSizeOfAll or SetUiListSize. SetScrolling then finds or creates the entry
 * and moves its FirstIndex by a page, by a custom step, to an end or to a given index, reporting
 * whether the move was accepted. GetScrollLevel reads the resulting first visible index, and
 * AssertVisibility shifts the window so a chosen index is shown.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.PictureViewer
{
    /// <summary>
    /// Contains informations about current scroll level, sets first index which should be visible on UI.    
    /// uiListSize - number of visible items in whole list.
    /// number_of_all_elements - number of items in whole list
    /// </summary>
    public class ScrollInfo
    {
        /// <summary>
        /// Zero-based index of the first visible item, moved by ScrollManager's scroll methods.
        /// </summary>
        private int _firstIndex;
        /// <summary>
        /// How many items fit on screen at once; 0 means not yet known, which ScrollToBottom
        /// handles separately.
        /// </summary>
        private int _uiListSize;
        private int _numberOfAllElements;

        public int FirstIndex
        {
            get { return _firstIndex; }
            set { _firstIndex = value; }
        }

        /// <summary>
        /// Key that ScrollManager matches with ==, so ids compare by string value and
        /// case-sensitively.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }      

        public int UiListSize
        {
            get { return _uiListSize; }
            set { _uiListSize = value; }
        }

        public int NumberOfAllElements
        {
            get { return _numberOfAllElements; }
            set 
            {  
                _numberOfAllElements = value; 
                // Shrinking the list to or below the current first index would leave an empty
                // window, so the position jumps back to the start rather than to the last page;
                // e.g. FirstIndex 30 with a new count of 20 becomes 0.
                if (FirstIndex >= _numberOfAllElements)
                {
                    FirstIndex = 0;
                }
            }
        }

        private string _id = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public ScrollInfo(string type, int uiListSize, int allElements)
        {
            Id = type;
            UiListSize = uiListSize;
            NumberOfAllElements = allElements;
        }
    }

    public class ScrollManager
    {
        /// <summary>
        /// One entry per id; SetSizeOfAll, SetUiListSize and SetScrolling each search before
        /// adding, so they add an id at most once.
        /// </summary>
        private List<ScrollInfo> _scrollInfos = new List<ScrollInfo>();

        private string _pageName;
        public string PageName
        {
            get { return _pageName; }
            set { _pageName = value; }
        }

        private string _pageSetName;
        public string PageSetName
        {
            get { return _pageSetName; }
            set { _pageSetName = value; }
        }

        /// <summary>
        /// Returns the first entry whose Id equals id, or null; unlike the setters it never creates
        /// an entry.
        /// </summary>
        public ScrollInfo GetScrollInfo(string id)
        {
            foreach (ScrollInfo si in _scrollInfos)
            {
                if (si.Id == id)
                {
                    return si;
                }
            }
            return null;
        }

        /// <summary>
        /// Updates the total count for id, creating an entry with window size 0 if none exists; the
        /// count setter may reset the position to 0.
        /// </summary>
        public void SetSizeOfAll(string id, int numberOfAll)
        {
            foreach (ScrollInfo si in _scrollInfos)
            {
                if (si.Id == id)
                {
                    si.NumberOfAllElements = numberOfAll;
                    return;
                }
            }
            _scrollInfos.Add(new ScrollInfo(id, 0, numberOfAll));
        }

        /// <summary>
        /// Like SetSizeOfAll but also records the visible window size; note the id is the last
        /// parameter here.
        /// </summary>
        public void SetUiListSize(int uISize, int numberOfAll, string id)
        {
            foreach (ScrollInfo si in _scrollInfos)
            {
                if (si.Id == id)
                {
                    si.UiListSize = uISize;
                    si.NumberOfAllElements = numberOfAll;
                    return;
                }
            }
            _scrollInfos.Add(new ScrollInfo(id, uISize, numberOfAll));
        }

        /// <summary>
        /// Returns 0 both for an unknown id and for a list at its top, so callers cannot tell these
        /// apart.
        /// </summary>
        public int GetScrollLevel(string desired)
        {
            foreach (ScrollInfo si in _scrollInfos)
            {
                if (si.Id == desired)
                {
                    return si.FirstIndex;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns every list to its top and marks its window size unknown, but keeps ids and
        /// totals.
        /// </summary>
        public void ResetAll()
        {
            foreach (ScrollInfo si in _scrollInfos)
            {
                si.FirstIndex = 0;
                si.UiListSize = 0;
            }
        }

        /// <summary>
        /// Finds or creates the entry for id, refreshes its window size, then applies the move and
        /// returns whether it was accepted. custom is the step for customUp and customDown and the
        /// target index for specific; the other types ignore it.
        /// </summary>
        public bool SetScrolling(ScrollType scrollType, int custom, int buttonTypeCount, string id)
        {
            bool hasFound = false;
            // n counts the entries skipped, so after the break it is the index of the match.
            int n = 0;
            foreach (ScrollInfo scrollInfo in _scrollInfos)
            {
                if (scrollInfo.Id == id)
                {
                    hasFound = true;
                    break;
                }
                n++;
            }
            ScrollInfo info = null;
            if (hasFound)
            {
                info = _scrollInfos[n];
            }
            else
            {
                // A new entry has a total of 0, so page-down, custom-down and specific moves on it
                // return false until a count is set.
                info = new ScrollInfo(id, buttonTypeCount, 0);
                _scrollInfos.Add(info);
            }

            // A buttonTypeCount of 0 or less keeps the stored window size, so callers can pass 0
            // to scroll without changing it.
            if (info.UiListSize != buttonTypeCount && buttonTypeCount > 0)
            {
                info.UiListSize = buttonTypeCount;
            }

            switch (scrollType)
            {
                case ScrollType.fromTop:
                    return ScrollPageUp(ref info);

                case ScrollType.fromBottom:
                    return ScrollPageDown(ref info);

                case ScrollType.toTop:
                    return ScrollToTop(ref info);

                case ScrollType.toBottom:
                    return ScrollToBottom(ref info);

                case ScrollType.customUp:
                    return ScrollCustomUp(custom, ref info);

                case ScrollType.customDown:
                    return ScrollCustomDown(custom, ref info);

                case ScrollType.specific:
                    return ScrollToSpecific(custom, ref info);
            }
            // Reached only for ScrollType values that have no case above.
            return false;
        }

        /// <summary>
        /// Assert visibility of given index in given "page"
        /// </summary>
        /// <param name="id">Id of scroll info</param>
        /// <param name="visibleIndex">Index which we want to make visible</param>
        /// <param name="asHighAsPossible">If true then index is visible and the highest possible position in which x is visible.</param>
        public void AssertVisibility(string id, int visibleIndex, bool asHighAsPossible)
        {
            // Unknown ids and out-of-range indexes are ignored rather than creating or changing
            // state.
            ScrollInfo info = GetScrollInfo(id);
            if (info == null)
            {
                return;
            }
            if (visibleIndex < 0 || visibleIndex >= info.NumberOfAllElements)
            {
                return;
            }
            // Visible means FirstIndex <= visibleIndex < FirstIndex + UiListSize.
            if (visibleIndex<info.FirstIndex+info.UiListSize && visibleIndex>=info.FirstIndex)
            {
                //already visible
                return;
            }
            if (asHighAsPossible)
            {
                // Puts the index on the top visible row.
                info.FirstIndex = visibleIndex;
            }
            else
            {
                // Puts the index on the bottom visible row; e.g. window 10 and index 25 give
                // FirstIndex 16, showing 16 to 25. Near the start the result is clamped to 0.
                info.FirstIndex = visibleIndex - info.UiListSize + 1;
                if (info.FirstIndex < 0)
                {
                    info.FirstIndex = 0;
                }
            }
        }

        #region SCROLL_METHODS

        /// <summary>
        /// Accepts any index from 0 to count-1 as the new top, without aligning it to a page.
        /// </summary>
        private bool ScrollToSpecific(int custom, ref ScrollInfo info)
        {
            if (custom < info.NumberOfAllElements && custom >= 0)
            {
                info.FirstIndex = custom;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fails and leaves the position unchanged if the step would go above index 0, instead of
        /// clamping like ScrollPageUp; e.g. FirstIndex 3 with step 5 returns false.
        /// </summary>
        private bool ScrollCustomUp(int custom, ref ScrollInfo info)
        {
            if ((info.FirstIndex - custom) >= 0)
            {
                info.FirstIndex -= custom;
                return true;
            }
            return false;

        }

        /// <summary>
        /// Accepts the step only if the new top is still an existing item; e.g. count 20,
        /// FirstIndex 15, step 5 gives 20, which is rejected.
        /// </summary>
        private bool ScrollCustomDown(int custom, ref ScrollInfo info)
        {
            if ((info.FirstIndex + custom) < info.NumberOfAllElements)
            {
                info.FirstIndex += custom;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always succeeds: moves up one window and clamps at 0; e.g. FirstIndex 7 with window 10
        /// goes to 0.
        /// </summary>
        private bool ScrollPageUp(ref ScrollInfo info)
        {
            if ((info.FirstIndex - info.UiListSize) >= 0)
            {
                info.FirstIndex = info.FirstIndex - info.UiListSize;
            }
            else
            {
                info.FirstIndex = 0;
            }
            return true;
        }

        /// <summary>
        /// Moves down one window only if the new top is still an item; e.g. count 25, window 10: 0
        /// goes to 10, then 20, then 30 is rejected and false is returned.
        /// </summary>
        private bool ScrollPageDown(ref ScrollInfo info)
        {
            if ((info.FirstIndex + info.UiListSize) < info.NumberOfAllElements)
            {
                info.FirstIndex = info.FirstIndex + info.UiListSize;
                return true;
            }

            return false;
        }

        private bool ScrollToTop(ref ScrollInfo info)
        {
            info.FirstIndex = 0;            
            return true;
        }

        private bool ScrollToBottom(ref ScrollInfo info)
        {            
            if (info.UiListSize > 0)
            {
                // With a known window this shows the last full page, e.g. count 25 and window 10
                // give 15; Math.Max keeps a short or empty list at 0.
                info.FirstIndex = Math.Max(0, info.NumberOfAllElements - info.UiListSize);
            }
            else
            {
                // With no known window size it falls back to making the last item the top.
                info.FirstIndex = Math.Max(0, info.NumberOfAllElements - 1);
            }
            return true;
        }

        #endregion       
    }
}
