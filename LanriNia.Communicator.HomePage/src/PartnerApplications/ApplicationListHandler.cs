/*
 * Holds the partner application list and the current page (scroll level) shown by the list
 * buttons. The page size comes from the number of application list buttons on the active display
 * page, so MaxScrollLevel is recomputed on every read. NextPage and PreviousPage wrap around and
 * then ask the button type handler to refresh the list, scroll and selection-mark button types.
 * Index lookups return null or an empty string when out of range, which the button types use to
 * hide unused slots. Close drops the display document reference, which MaxScrollLevel and the
 * paging methods read.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.HomePage.PartnerApplications.MPARegistry;

namespace LanriNia.Communicator.HomePage.PartnerApplications
{
    public class ApplicationListHandler
    {
        private readonly List<MpaRegistryInfo> _applicationList;
        private int _scrollLevel;
        private DisplayDocument _document;
        public ApplicationListHandler(DisplayDocument document, List<MpaRegistryInfo> applicationList)
        {
            _document = document;
            _applicationList = applicationList;
            _scrollLevel = 0;
        }

        public void Close()
        {
            _document = null;
        }

        public int ScrollLevel
        {
            get { return _scrollLevel; }
            // The setter stores any value unchecked; CheckPagingIsValid brings it back into range
            // later.
            set { _scrollLevel = value; }
        }

        public int ListCount
        {
            get { return _applicationList.Count; }
        }

        /// <summary>
        /// Zero-based index of the last page: count divided by page size, less one when the
        /// division is exact. Ten items on 4 buttons give 2 (pages 0..2), 8 items give 1, an empty
        /// list gives -1, and with no such buttons on the page the result stays 0.
        /// </summary>
        public int MaxScrollLevel
        {
            get
            {
                int result = 0;
                int buttonOnPageCount = (_document.Display.ActivePage.GetHighestListIndexByType(ApplicationListButtonType.ButtonTypeID) + 1);

                if (buttonOnPageCount > 0 )
                {
                    result = _applicationList.Count / buttonOnPageCount;
                    if (_applicationList.Count % buttonOnPageCount == 0)
                    {
                        --result;
                    }
                }

                return result;
             }
        }

        public void CheckPagingIsValid()
        {
            // The upper bound is checked first and returns, so when MaxScrollLevel is -1 (an empty
            // list) the level becomes -1 and is not raised back to 0.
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
            // An empty list leaves the level and the buttons untouched.
            if (_applicationList == null || _applicationList.Count <= 0)
            {
                return;
            }
            
            // Moving past the last page wraps to the first, so with MaxScrollLevel 2 the levels
            // run 0, 1, 2, 0.
            if (_scrollLevel < MaxScrollLevel)
            {
                ++_scrollLevel;
            }
            else
            {
                _scrollLevel = 0;
            }

            UpDateButtons();
        }

        private void UpDateButtons()
        {
            ButtonTypeHandler buttonHandler = (ButtonTypeHandler)_document.Application.Tools.ButtonTypeHandler;
            buttonHandler.UpdateButtonsByType(ApplicationListButtonType.ButtonTypeID);
            buttonHandler.UpdateButtonsByType(ApplicationListScrollButtonType.ButtonTypeID);
            buttonHandler.UpdateButtonsByType(ApplicationsListSelectedButtonType.ButtonTypeID);
        }
        public void PreviousPage()
        {
            if (_applicationList == null || _applicationList.Count <= 0)
            {
                return;
            }

            // Moving before the first page wraps to the last.
            if (_scrollLevel > 0)
            {
                --_scrollLevel;
            }
            else
            {
                _scrollLevel = MaxScrollLevel;
            }
            UpDateButtons();
        }


        public MpaRegistryInfo GetApplicationAtIndex(int index)
        {
            MpaRegistryInfo result = null;

            // The index must lie in 0..Count-1; anything else gives null instead of throwing.
            if (_applicationList.Count > index && index > -1)
            {
                MpaRegistryInfo application = _applicationList[index];
                if (application != null)
                {
                    result = application;
                }
            }

            return result;
        }

        public string GetApplicationNameAtIndex(int index)
        {
            string application = String.Empty;

            MpaRegistryInfo applicationInfo = GetApplicationAtIndex(index);
            if (applicationInfo != null)
            {
                application = applicationInfo.Title;
            }


            return application;
        }

        public string GetApplicationIconPathAtIndex(int index)
        {
            string applicationIcon = String.Empty;

            MpaRegistryInfo applicationInfo = GetApplicationAtIndex(index);
            if (applicationInfo != null)
            {
                applicationIcon = applicationInfo.IconPath;
            }

            return applicationIcon;
        }
    }
}
