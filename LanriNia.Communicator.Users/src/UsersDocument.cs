/*
 * Holds the shared state for a users display: the display document, the button attributes for a
 * selected user item and the preview scroll position. Initialize sets up that state lazily, and
 * clearing IsInitialized makes the next Initialize call rebuild the attributes and reset the
 * scroll position to 0.
 */
namespace LanriNia.Communicator.Users
{
    using VSCommunicatorLib;
    using LanriNia.Communicator.PluginUtilities.Displays;
    using LanriNia.Communicator.Users.Properties;

    public class UsersDocument
    {
        VSCommunicatorLib.DisplayDocument _displayDocument;
        ButtonAttributes _selectedUserItemAttributes;
        int _userPreviewScrollStatus;
        bool _isInitialized;

        /// <summary>
        /// Returns true on every path, so a caller that tests the result never sees failure; repeat
        /// calls do nothing until IsInitialized is set back to false.
        /// </summary>
        public bool Initialize()
        {
            if (IsInitialized)
            {
                return true;
            }
            // A new object is made on each full run, so attributes held from before a reset are no
            // longer the ones returned.
            _selectedUserItemAttributes = new ButtonAttributes();
            _selectedUserItemAttributes.BorderThickness = 5;
            ResetScrollStatus();
            _isInitialized = true;
            return true;
        }

        public bool IsInitialized
        {
            get
            {
                return _isInitialized;
            }
            set
            {
                _isInitialized = value;
            }
        }

        ///<summary>
        ///Sets or returns the <see cref="DisplayDocument" />.
        ///</summary>
        public VSCommunicatorLib.DisplayDocument DisplayDocument
        {
            set
            {
                _displayDocument = value;
            }
            get
            {
                return _displayDocument;
            }
        }

        ///<summary>
        ///Returns the selected user item's button attributes.
        ///</summary>
        public ButtonAttributes SelectedUserItemAttributes
        {
            // Null until Initialize has run once.
            get
            {
                return _selectedUserItemAttributes;
            }
        }
        
        ///<summary>
        ///Sets or returns the user preview scroll status.
        ///</summary>
        public int UserPreviewScrollStatus
        {
            set
            {
                _userPreviewScrollStatus = value;
            }
            get
            {
                return _userPreviewScrollStatus;
            }
        }

        ///<summary>
        ///Resets the user preview scroll status.
        ///</summary>
        private void ResetScrollStatus()
        {
            _userPreviewScrollStatus = 0;
        }
    }
}
