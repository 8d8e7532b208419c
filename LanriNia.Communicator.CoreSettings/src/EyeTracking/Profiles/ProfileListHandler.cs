/*
 * Holds the profile names shown in the paged list and the current page, or scroll level, that the
 * list, check box, scroll and scroll status button types share. The page size is read from the
 * active display page as one more than the highest list index of ProfileListButtonType, and
 * MaxScrollLevel is derived from it and the list length. NextPage and PreviousPage wrap around and
 * then ask the button type handler to refresh all four profile button types. Refresh and
 * CheckPagingIsValid pull the scroll level back into range when the list changes.
 */
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Profiles
{
    public class ProfileListHandler
    {
        /// <summary>
        /// Replaced as a whole by Refresh; null entries are reported as empty by GetProfileAtIndex.
        /// </summary>
        string[] _profileList;
        int _scrollLevel = 0;
        private DisplayDocument _document;


        public ProfileListHandler(DisplayDocument document, string[] profileList)
        {
            _document = document;
            _profileList = profileList;
            _scrollLevel = 0;
        }

        /// <summary>
        /// Refreshes the list.
        /// </summary>
        /// <param name="profileList">The profile list.</param>
        public void Refresh(string[] profileList)
        {
            _profileList = profileList;
            CheckPagingIsValid();
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            // After Close, MaxScrollLevel, CheckPagingIsValid, NextPage and PreviousPage
            // dereference the null document, so they must not be called.
            _document = null;
        }

        /// <summary>
        /// Gets or sets the scroll level.
        /// </summary>
        /// <value>The scroll level.</value>
        public int ScrollLevel
        {
            get
            {
                return _scrollLevel;
            }
            // The setter does not clamp, so callers that set it should follow with
            // CheckPagingIsValid.
            set
            {
                _scrollLevel = value;
            }
        }
        /// <summary>
        /// Gets the list count.
        /// </summary>
        /// <value>The list count.</value>
        public int ListCount
        {
            get
            {
                return _profileList.Length;
            }
        }
        /// <summary>
        /// Gets the max scroll level.
        /// </summary>
        /// <value>The max scroll level.</value>
        public int MaxScrollLevel
        {
            get
            {
                int maxLevel = 0;
                int maxNoOfListItems = _document.Display.ActivePage.GetHighestListIndexByType(ProfileListButtonType.ButtonTypeID) + 1;

                // If the active page has no list buttons the page size is 0, and the division is
                // skipped so it never divides by zero.
                if (maxNoOfListItems > 0)
                {
                    // Example with 3 slots: 7 profiles give 7/3 = 2 with a remainder, so pages 0
                    // to 2. 6 profiles give 2 with no remainder, and the decrement yields 1, so no
                    // empty third page is counted.
                    maxLevel = _profileList.Length / maxNoOfListItems;
                    if (_profileList.Length % maxNoOfListItems == 0)
                    {
                        maxLevel--;
                    }
                }
                return maxLevel;
            }
        }
        /// <summary>
        /// Checks if paging is valid.
        /// </summary>
        public void CheckPagingIsValid()
        {
            // The upper bound is checked first, and the early return skips the lower check.
            if (_scrollLevel > MaxScrollLevel)
            {
                _scrollLevel = MaxScrollLevel;
                return;
            }
            if (_scrollLevel < 0)
            {
                _scrollLevel = 0;
            }
        }

        public void NextPage()
        {
            if (_profileList != null)
            {
                if (_profileList.Length > 0)
                {
                    // Paging forwards past the last page wraps to the first; with pages 0 to 2,
                    // NextPage at 2 goes to 0.
                    if (_scrollLevel < MaxScrollLevel)
                    {
                        _scrollLevel++;
                    }
                    else
                    {
                        _scrollLevel = 0;
                    }
                    // Buttons are refreshed only here; a null or empty list leaves the level and
                    // the display untouched.
                    UpdateButtons();
                }
            }
        }

        private void UpdateButtons()
        {
            // All four profile button types are refreshed, so names, check marks, scroll button
            // visibility and scroll status all match the new page.
            ButtonTypeHandler th = _document.Application.Tools.ButtonTypeHandler;
            th.UpdateButtonsByType(ProfileListButtonType.ButtonTypeID);
            th.UpdateButtonsByType(ProfileListScrollButtonType.ButtonTypeID);
            th.UpdateButtonsByType(ProfileListSelectedCheckBox.ButtonTypeID);
            th.UpdateButtonsByType(ProfileListScrollStatusButtonType.ButtonTypeID);
        }

        public void PreviousPage()
        {
            if (_profileList != null)
            {
                if (_profileList.Length > 0)
                {
                    if (_scrollLevel > 0)
                    {
                        _scrollLevel--;
                    }
                    else
                    {
                        // Paging back from the first page wraps to the last.
                        _scrollLevel = MaxScrollLevel;
                    }
                    UpdateButtons();
                }
            }
        }


        /// <summary>
        /// Gets the profile at index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public string GetProfileAtIndex(int index)
        {
            string returnVal = string.Empty;

            // Out-of-range indices, including negative ones, and null entries all yield
            // string.Empty, which the button types treat as an unused slot.
            if (_profileList.Length > index && index > -1 && _profileList[index] != null)
            {
                returnVal = _profileList[index];
            }

            return returnVal;
        }
    }
}
