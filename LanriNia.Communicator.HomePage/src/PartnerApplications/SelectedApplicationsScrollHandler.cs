/*
 * Keeps the partner applications whose Selected flag is set and tracks which page of them the list
 * buttons show. A page holds as many items as the active page has buttons of the
 * selected-applications type, so the page count changes with the layout as well as the list.
 * NextPage and PreviousPage wrap around at either end and then refresh both the item buttons and
 * the scroll buttons. Item lookups return null or an empty string for an index outside the list,
 * which the button type uses to hide unused slots. Close drops the display document, which the
 * page-count and refresh code read.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.HomePage.PartnerApplications.MPARegistry;
using VSCommunicatorLib;

namespace LanriNia.Communicator.HomePage.PartnerApplications
{
    /// <summary>
    /// Handles paging based on user preferences from the setup view
    /// </summary>
    public class SelectedApplicationsScrollHandler
    {
        private List<MpaRegistryInfo> _selectedApplicationList = null;
        private int _scrollLevel;
        private DisplayDocument _document;

        /// <summary>
        /// Copies only the entries flagged Selected, so later changes to the source collection are
        /// not seen until UpdateSelectedList runs. Paging starts on the first page.
        /// </summary>
        public SelectedApplicationsScrollHandler(DisplayDocument document, IEnumerable<MpaRegistryInfo> applicationList)
        {
            _document = document;
            _selectedApplicationList = new List<MpaRegistryInfo>();
            foreach (var partnerAppInfo in applicationList)
            {
                if (partnerAppInfo.Selected)
                {
                    _selectedApplicationList.Add(partnerAppInfo);
                }
            }

            _scrollLevel = 0;
        }

        public void Close()
        {
            _document = null;
        }

        /// <summary>
        /// Refills the existing list in place and keeps the scroll level. The button type clamps
        /// that level with CheckPagingIsValid before its next refresh.
        /// </summary>
        public void UpdateSelectedList(List<MpaRegistryInfo> applicationList)
        {
            _selectedApplicationList.Clear();
            foreach (var partnerAppInfo in applicationList)
            {
                if (partnerAppInfo.Selected)
                {
                    _selectedApplicationList.Add(partnerAppInfo);
                }
            }
        }

        /// <summary>
        /// Replaces the list as given, without filtering on Selected.
        /// </summary>
        public List<MpaRegistryInfo> SelectedApplicationList
        {
            set { _selectedApplicationList = value; }
        }

        public int ScrollLevel
        {
            get
            {
                return _scrollLevel;
            }

            set
            {
                _scrollLevel = value;
            }
        }

        public int ListCount
        {
            get { return _selectedApplicationList.Count; }
        }

        /// <summary>
        /// Index of the last page. With 7 items and 3 buttons it is 7/3 = 2 (pages 0 to 2). With 6
        /// items the remainder is 0, so it is 2 - 1 = 1. With no buttons of this type on the page
        /// it stays 0.
        /// </summary>
        public int MaxScrollLevel
        {
            get
            {
                int maxLevel = 0;
                int buttonsToDisplay = _document.Display.ActivePage.GetHighestListIndexByType(SelectedApplicationsButtonType.ButtonTypeID) + 1;

                if (buttonsToDisplay > 0)
                {
                    maxLevel = _selectedApplicationList.Count / buttonsToDisplay;
                    if ((_selectedApplicationList.Count % buttonsToDisplay == 0))
                    {
                        maxLevel -= 1;
                    }
                }

                return maxLevel;
            }
        }

        /// <summary>
        /// Pulls the scroll level back into range after the list or the button layout has changed.
        /// </summary>
        public void CheckPagingIsValid()
        {
            if (_scrollLevel > MaxScrollLevel)
            {
                _scrollLevel = MaxScrollLevel;
            }
            else if (_scrollLevel < 0)
            {
                _scrollLevel = 0;
            }
        }

        public void NextPage()
        {
            // An empty list does nothing, so no refresh happens.
            if (_selectedApplicationList == null || _selectedApplicationList.Count <= 0)
                return;

            // With MaxScrollLevel 2, levels 0 and 1 step forward and level 2 wraps to 0.
            if (_scrollLevel < MaxScrollLevel)
            {
                _scrollLevel++;
            }
            else
            {
                //If max level wrap around to scroll level zero
                _scrollLevel = 0;
            }

            UpDateButtons();
        }

        /// <summary>
        /// Refreshes the item buttons for the new page, and the scroll buttons whose state depends
        /// on the same scroll level.
        /// </summary>
        private void UpDateButtons()
        {
            var buttonTypeHandler = _document.Application.Tools.ButtonTypeHandler;
            buttonTypeHandler.UpdateButtonsByType(SelectedApplicationsButtonType.ButtonTypeID);
            buttonTypeHandler.UpdateButtonsByType(ApplicationSelectedListScrollButtonType.ButtonTypeID);
        }

        public void PreviousPage()
        {
            if (_selectedApplicationList == null || _selectedApplicationList.Count <= 0)
                return;

            // Going back from page 0 wraps to the last page.
            if (_scrollLevel > 0)
            {
                _scrollLevel--;
            }
            else
            {
                //If zero scroll level Wrap around to max scroll level
                _scrollLevel = MaxScrollLevel;
            }

            UpDateButtons();
        }

        public MpaRegistryInfo GetApplicationAtIndex(int index)
        {
            MpaRegistryInfo application = null;
            // Rejects negative indexes and indexes past the end, so callers can pass a computed
            // page slot without checking it first.
            if (_selectedApplicationList.Count > index && index > -1)
            {
                MpaRegistryInfo app = _selectedApplicationList[index];
                if (app != null)
                {
                    application = app;
                }
            }

            return application;
        }

        /// <summary>
        /// Returns an empty string instead of null for an empty slot, so it can go straight into
        /// button text.
        /// </summary>
        public string GetApplicationNameAtIndex(int index)
        {
            string name = string.Empty;
            MpaRegistryInfo application = GetApplicationAtIndex(index);


            if (application != null)
            {
                name = application.Title;
            }

            return name;
        }

        public string GetApplicationIconPathAtIndex(int index)
        {
            string iconPath = string.Empty;
            MpaRegistryInfo application = GetApplicationAtIndex(index);


            if (application != null)
            {
                iconPath = application.IconPath;
            }

            return iconPath;
        }
    }
}
