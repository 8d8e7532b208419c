/*
 * Tracks scroll state per button type: ScrollInfo holds the first visible index, visible row count
 * and total element count, and ScrollMenager keeps at most one entry per type, found by linear
 * search. The setters update an existing entry or append one, and SetScrolling finds or creates
 * the entry, refreshes its visible size, then moves FirstIndex for the requested ScrollType,
 * returning false when the move is not possible.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.ChatPlugin
{
    public class ScrollInfo
    {
        /// <summary>
        /// Not set by the constructor, so new entries start at index 0, the top.
        /// </summary>
        public int FirstIndex;
        public ButtonTypeType Type;
        public int UiListSize;
        public int NumberOfAllElements;

        public ScrollInfo(ButtonTypeType type, int uiListSize, int allElements)
        {
            Type = type;
            UiListSize = uiListSize;
            NumberOfAllElements = allElements;
        }
    }
    internal class ScrollMenager
    {
        public ScrollInfo GetScrollInfo(ButtonTypeType type)
        {
            foreach (ScrollInfo item in _scrollInfos)
            {
                if (item.Type == type)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Updates only the total; FirstIndex is left as is even if it now exceeds the new total. A
        /// new entry starts with UiListSize 0.
        /// </summary>
        public void SetSizeOfAll(ButtonTypeType type, int numberOfAll)
        {
            foreach (ScrollInfo item in _scrollInfos)
            {
                if (item.Type == type)
                {
                    item.NumberOfAllElements = numberOfAll;
                    return;
                }
            }
            _scrollInfos.Add(new ScrollInfo(type, 0, numberOfAll));
        }

        public void SetUiListSize(int uISize, int numberOfAll, ButtonTypeType type)
        {
            foreach (ScrollInfo item in _scrollInfos)
            {
                if (item.Type == type)
                {
                    item.UiListSize = uISize;
                    item.NumberOfAllElements = numberOfAll;
                    return;
                }
            }
            _scrollInfos.Add(new ScrollInfo(type, uISize, numberOfAll));
        }

        /// <summary>
        /// Unknown types give 0, the same as a type scrolled to the top.
        /// </summary>
        public int GetScrollLevel(ButtonTypeType desired)
        {
            foreach (ScrollInfo item in _scrollInfos)
            {
                if (item.Type == desired)
                    return item.FirstIndex;
            }
            return 0;
        }

        /// <summary>
        /// Keeps entries and totals; only position and visible size return to 0.
        /// </summary>
        public void ResetAll()
        {
            foreach (ScrollInfo item in _scrollInfos)
            {
                item.FirstIndex = 0;
                item.UiListSize = 0;
            }
        }

        public bool SetScrolling(ScrollType scrollType, int custom, int buttonTypeCount, ButtonTypeType buttonType)
        {
            bool exists = false;
            int i = 0;
            foreach (ScrollInfo item in _scrollInfos)
            {
                if (item.Type == buttonType)
                {
                    exists = true;
                    break;
                }
                i++;
            }

            ScrollInfo info=null;
            if (exists)
            {
                info = _scrollInfos[i];
            }
            else
            {
                // A new entry has total 0, so paging down fails and Bottom gives 0 until
                // SetSizeOfAll or SetUiListSize sets a total.
                info = new ScrollInfo(buttonType, buttonTypeCount, 0);
                _scrollInfos.Add(info);
            }

            // A count of 0 or less keeps the stored visible size, so such a call pages by the size
            // stored earlier.
            if (info.UiListSize != buttonTypeCount && buttonTypeCount > 0)
            {
                info.UiListSize = buttonTypeCount;
            }

            switch (scrollType)
            {
                case ScrollType.PageUp:
                    return ScrollPageUp(ref info);
                case ScrollType.PageDown:
                    return ScrollPageDown(ref info);
                case ScrollType.Top:
                    return ScrollToTop(ref info);
                case ScrollType.Bottom:
                    return ScrollToBottom(ref info);
                case ScrollType.CustomUp:
                    return ScrollCustomUp(custom, ref info);
                case ScrollType.CustomDown:
                    return ScrollCustomDown(custom, ref info);
                case ScrollType.ToSpecific:
                    return ScrollToSpecific(custom, ref info);
                // Unhandled types return false, but a missing entry has already been created and
                // its size updated.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Accepts only 0 to total-1: with total 10, 9 is taken and 10 rejected, leaving FirstIndex
        /// unchanged.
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
        /// Refuses rather than clamps: FirstIndex 2 and custom 3 would give -1, so it returns false
        /// and stays at 2.
        /// </summary>
        private bool ScrollCustomUp(int custom, ref ScrollInfo info)
        {
            if (info.FirstIndex - custom >= 0)
            {
                info.FirstIndex -= custom;
                return true;
            }
            return false;
        }

        /// <summary>
        /// With first index 8 and total 10, custom 1 moves to 9, while custom 2 is refused and
        /// returns false.
        /// </summary>
        private bool ScrollCustomDown(int custom, ref ScrollInfo info)
        {
            if (info.FirstIndex + custom < info.NumberOfAllElements)
            {
                info.FirstIndex += custom;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clamps instead of refusing and always returns true: first 3 with 5 rows goes to 0.
        /// </summary>
        private bool ScrollPageUp(ref ScrollInfo info)
        {
            if (info.FirstIndex - info.UiListSize >= 0)
                info.FirstIndex = info.FirstIndex - info.UiListSize;
            else
                info.FirstIndex = 0;

            return true;
        }


        /// <summary>
        /// First 5, 5 rows, total 12 moves to 10; from 10, 15 is not below 12, so it returns false
        /// and stays.
        /// </summary>
        private bool ScrollPageDown(ref ScrollInfo info)
        {
            if (info.FirstIndex + info.UiListSize < info.NumberOfAllElements)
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

        /// <summary>
        /// Shows the last full page: total 12 with 5 rows gives 7; with no visible size known, the
        /// last element, 11; Math.Max keeps an empty list at 0.
        /// </summary>
        private bool ScrollToBottom(ref ScrollInfo info)
        {
            if (info.UiListSize > 0)
            {
                info.FirstIndex = Math.Max(0, info.NumberOfAllElements - info.UiListSize);
            }
            else
            {
                info.FirstIndex = Math.Max(0, info.NumberOfAllElements - 1);
            }
            
            return true;
        }

        List<ScrollInfo> _scrollInfos = new List<ScrollInfo>();

    }
}
