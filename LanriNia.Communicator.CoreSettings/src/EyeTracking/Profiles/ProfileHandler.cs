/*
 * Keeps the eye tracker's user profile names and lets callers check, select and count them.
 * Refresh reads the names from the wrapper as one text split on carriage returns. It rebuilds a
 * lookup table of those names and passes the new list to a profile list handler, which is created
 * on the first refresh. Selection goes straight to the wrapper by index into the list. Members
 * that read the document need it set, so they belong before Close, which clears it.
 */
using System;
using System.Collections;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Profiles
{
    public class ProfileHandler
    {
        ProfileListHandler _profileListHandler = null;
        string[] _profileList = null;
        DisplayDocument _dispDoc;
        /// <summary>
        /// Holds each distinct profile name once, as both key and value, for existence checks.
        /// </summary>
        Hashtable _profileTable = null;

        internal ProfileHandler(DisplayDocument document) 
        {
            _dispDoc = document;
            Refresh();
        }

        public void Close()
        {
            _dispDoc = null;
            // Close also closes the list handler, which the constructor's Refresh creates.
            _profileListHandler.Close();
        }

        #region Getter/Setter methods

        public bool IsSelected(int index)
        {
            // The comparison ignores case through ToLower, so "Anna" and "anna" count as the same
            // profile; the index must be within ProfileCount.
            return (_profileList[index].ToLower() == _dispDoc.Application.Tools.MyTobiiWrapper.GetCurrentUserProfile().ToLower());
        }

        public void SelectProfile(int index)
        {
           _dispDoc.Application.Tools.MyTobiiWrapper.SetCurrentUserProfile(_profileList[index]);
        }

        #endregion // Getter/Setter methods

        #region Jobhandling methods
        
        public void Refresh()
        {
            _profileList = EyeTrackingProfiles;
            
            RefreshProfilesTable();

            if (_profileListHandler == null)
            { 
                // Created only once; later refreshes reuse the same handler and pass it the new
                // list.
                _profileListHandler = new ProfileListHandler(_dispDoc,_profileList);
            }
            _profileListHandler.Refresh(_profileList);

        }

        /// <summary>
        /// Reuses the table after the first call; duplicate names are skipped because Hashtable.Add
        /// would throw on a repeated key.
        /// </summary>
        private void RefreshProfilesTable()
        {
            if (_profileTable == null)
            {
                _profileTable = new Hashtable();
            }
            else
            {
                _profileTable.Clear();
            }

            foreach (string profile in _profileList)
            {
                if (!_profileTable.ContainsKey(profile))
                {
                    _profileTable.Add(profile, profile);
                }
            }
        }

        public string[] EyeTrackingProfiles
        {
            get
            {
                string profileStr = _dispDoc.Application.Tools.MyTobiiWrapper.GetUserProfileNames();
                // For example, "A\rB" gives ["A", "B"], while an empty string gives one empty
                // entry, so ProfileCount is then 1.
                string[] result = profileStr.Split('\r');
                return result;
            }
        }

        public bool EyeTrackingProfileExists(string profileName)
        {
            // The lookup is case-sensitive, unlike IsSelected, so "anna" is not found when the
            // list holds "Anna".
            return _profileTable.Contains(profileName);
        }

        #endregion // Jobhandling methods

        #region private variables Getter/Setter methods
        
        public ProfileListHandler ProfileListHandler
        {
            get { return _profileListHandler; }
        }

        public int ProfileCount
        {
            get
            {
                // Returns 0 when no list has been loaded yet.
                int numProfiles = 0;
                if (_profileList != null)
                {
                    numProfiles = _profileList.Length;
                }
                return numProfiles;
            }
        }
        #endregion // private variables Getter/Setter methods
    }
}
