/*
 * Holds the shared state for a contacts UI: a working copy of the selected contact, a separate
 * edit buffer, the scroll offset and row count of the visible contact list, and the current edit
 * mode. Selecting a row copies an entry of the application's ContactCollection into the working
 * copy. ModifyContact or AddNewContact fills the edit buffer and publishes its fields to plugin
 * variables. SaveContactChanges writes the buffer into the working copy and from there into an
 * existing or newly added collection entry, then saves the collection. Move and delete methods
 * change the collection directly and save it at once. Parameterless events tell views to re-read
 * the properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.ContactsPlugin
{
    /// <summary>
    /// The shared object for the plugin
    /// </summary>
    internal class ContactsDocument
    {
        #region Fields

        /// <summary>
        /// Every event starts with an empty delegate, so raising it needs no null check even when
        /// nothing has subscribed.
        /// </summary>
        internal event ContactsChangedEventHandler OnContactsChanged = delegate {};
        internal event TextFieldChangedEventHandler OnTextFieldChanged = delegate {};
        internal event NameFieldChangedEventHandler OnNameFieldChanged = delegate { };
        internal event PhoneNumberUsageChangedEventHandler OnPhoneNumberUsageChanged = delegate { };
        internal event PictureChangedEventHandler OnPictureChanged = delegate { };
        
        /// <summary>
        /// SaveContactChanges uses this to choose between updating the selected entry and adding a
        /// new one; while it is UNDEFINED, a save stops after its checks and writes nothing.
        /// </summary>
        private EditContactStateEnum _editContactState;
        
        //Data fields
        private Contact _currentNewContact;
        /// <summary>
        /// Edit buffer whose fields UpdateEditVariables publishes to plugin variables.
        /// CancelContactChanges clears only this buffer and leaves the working copy of the
        /// selection as it was.
        /// </summary>
        private Contact _editedContact;

        //Dictionaries for easily convertable phone number usage strings
        private Dictionary<string, PhoneNumberUsage> _phoneUsageTypes;

        /// <summary>
        /// Collection index of the first visible row; adding a row's relative position to it gives
        /// that row's collection index.
        /// </summary>
        private int _scrolloffsetContactList;
        /// <summary>
        /// Absolute collection index of the selected contact. DeselectContact sets it to -1, and
        /// every method that writes to the collection checks for that value first.
        /// </summary>
        private int _currentListIndex;
        /// <summary>
        /// Number of rows the active page shows, as set by DetermineUIListSize; scrolling moves by
        /// this amount, and it stays 0 until a size is determined.
        /// </summary>
        private int _uiListSize;

        /// <summary>
        /// Phone usage that ClearEditedContact gives to an emptied edit buffer.
        /// </summary>
        private static PhoneNumberUsage DEFAULT_PHONE_USAGE = VSCommunicatorLib.PhoneNumberUsage.pnuMessagingAndCalling;

        private FileChooserManager _fileChooserManager;
        private FileChooserHandler _fileChooserHandler;

        private ContactsPlugin _plugin;

        /// <summary>
        /// When true, OnPageClose returns the list to the top; any scroll up or down sets it back
        /// to false.
        /// </summary>
        private bool _resetScrollOffsetOnPageClose;

        /// <summary>
        /// Static, so it is read once from Contact.UnknownContactPicture when the type is
        /// initialized; it replaces empty picture paths in several places.
        /// </summary>
        private static string DEFAULT_CONTACT_PICTURE_FILE_PATH = Contact.UnknownContactPicture.Path;

        /// <summary>
        /// SetApplication must set this before any method that uses the collection; several of
        /// those methods throw NullReferenceException while it is null.
        /// </summary>
        private Application _app;

        /// <summary>
        /// The move methods set this flag so that the next NotifyContactChange keeps the selection
        /// and only clears the flag.
        /// </summary>
        private bool _contactChangesOnPage;

        #endregion


        #region Constructors

        /// <summary>
        /// Creates two separate Contact instances, one for the working copy and one for the edit
        /// buffer, and builds the map from label to phone usage.
        /// </summary>
        internal ContactsDocument(ContactsPlugin plugin)
        {
            _fileChooserManager = new FileChooserManager();
            _fileChooserHandler = new FileChooserHandler(this, plugin);
            _plugin = plugin;

            _currentNewContact = new Contact();

            _editedContact = new Contact();

            _phoneUsageTypes = new Dictionary<string,VSCommunicatorLib.PhoneNumberUsage>();
            // Dictionary.Add throws if two of the resource labels are equal; the exception is
            // shown, and any entries after it are not added.
            try
            {
                _phoneUsageTypes.Add(LanriNia.Communicator.ContactsPlugin.Properties.Resources.CallingOnly, VSCommunicatorLib.PhoneNumberUsage.pnuCallingOnly);
                _phoneUsageTypes.Add(LanriNia.Communicator.ContactsPlugin.Properties.Resources.MessagingAndCalling, VSCommunicatorLib.PhoneNumberUsage.pnuMessagingAndCalling);
                _phoneUsageTypes.Add(LanriNia.Communicator.ContactsPlugin.Properties.Resources.MessagingOnly, VSCommunicatorLib.PhoneNumberUsage.pnuMessagingOnly);
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
            }
            _uiListSize = 0;
            _currentListIndex = 0;
            _scrolloffsetContactList = 0;
            _contactChangesOnPage = false;

            // The state stays UNDEFINED until a caller sets EDIT_NEW_CONTACT or
            // EDIT_EXISTING_CONTACT.
            _editContactState = EditContactStateEnum.UNDEFINED;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Resets only the scroll position; the selection, the edit buffer and the edit state are
        /// kept.
        /// </summary>
        internal void Initialize()
        {
            _scrolloffsetContactList = 0;
        }

        internal void Uninitialize()
        {
        }

        #endregion

        #region Properties

        internal FileChooserManager FileChooserManager
        {
            get
            {
                return _fileChooserManager;
            }
        }

        internal int UIListSize
        {
            get { return _uiListSize; }
            set { _uiListSize = value; }
        }
        private int CurrentListIndex {
            get { return _currentListIndex; }
            set { _currentListIndex = value; }
        }
        /// <summary>
        /// Turns a row position into a collection index; for example, offset 10 and position 3 give
        /// 13. It does no bounds check, and SelectContact calls it only after GetContactListEntry
        /// has accepted the position.
        /// </summary>
        internal void setCurrentListIndexWithRelativePosition(int relative_pos) {
            _currentListIndex = _scrolloffsetContactList + relative_pos;
        }
        internal int ContactListOffset
        {
            get { return _scrolloffsetContactList; }
        }
        /// <summary>
        /// The setter copies fields into the existing instance rather than replacing it, so the
        /// field always refers to the same object. It raises no events, and a null value throws.
        /// </summary>
        internal Contact CurrentNewContact
        {
            get
            {
                return _currentNewContact;
            }
            set
            {
                _currentNewContact.Name = value.Name;
                _currentNewContact.Email = value.Email;
                _currentNewContact.PhoneNumber = value.PhoneNumber;
                _currentNewContact.PhoneUsage = value.PhoneUsage;
                _currentNewContact.PictureFilePath = value.PictureFilePath;
            }
        }
        /// <summary>
        /// Writes to the edit buffer, not to the working copy, and raises only the usage-changed
        /// event.
        /// </summary>
        internal VSCommunicatorLib.PhoneNumberUsage EditedPhoneUsage {
            get{
                return _editedContact.PhoneUsage;
            }
            set {
                _editedContact.PhoneUsage = value;
                OnPhoneNumberUsageChanged();
            }
            
        }
        /// <summary>
        /// Unlike CurrentNewContact, this setter replaces the buffer instance itself.
        /// </summary>
        internal Contact EditedContact
        {
            get { return _editedContact; }
            set { _editedContact = value; }
        }
        internal bool ResetScrollOffsetOnPageClose
        {
            set
            {
                _resetScrollOffsetOnPageClose = value;
            }
            get
            {
                return _resetScrollOffsetOnPageClose;
            }
        }

        internal string CurrentEmail
        {
            get
            {
                return _currentNewContact.Email;
            } 
            set
            {
                _currentNewContact.Email = value;
                raiseTextFieldChangedEVent();
            }
        }

        /// <summary>
        /// An empty string is replaced by the default picture path. A null value is not equal to
        /// string.Empty, so it is stored as it is.
        /// </summary>
        internal string CurrentProfilePicture
        {
            get
            {
                return _currentNewContact.PictureFilePath;
            }
            set
            {
                if (value != string.Empty)
                {
                    _currentNewContact.PictureFilePath = value;
                }
                else
                {
                    _currentNewContact.PictureFilePath = DEFAULT_CONTACT_PICTURE_FILE_PATH;
                }
                OnPictureChanged();
            }
        }

        internal string CurrentPhoneNumber
        {
             get
            {
                return _currentNewContact.PhoneNumber;
            }
            set
            {
                _currentNewContact.PhoneNumber = value;
                raiseTextFieldChangedEVent();
            }
        }

        /// <summary>
        /// Raises the name event first and then the general text event, so name subscribers run
        /// before text subscribers.
        /// </summary>
        internal string CurrentName
        {
             get
            {
                return _currentNewContact.Name;
            }
            set
            {
                _currentNewContact.Name = value;
                OnNameFieldChanged();
                raiseTextFieldChangedEVent();
            }
        }
    
        /// <summary>
        /// Raises the usage event and then the text event; SetCurrentPhoneUsage sets the same field
        /// but raises only the text event.
        /// </summary>
        internal PhoneNumberUsage PhoneUsage
        {
             get
            {
                return _currentNewContact.PhoneUsage;
            }
            set
            {
                _currentNewContact.PhoneUsage = value;
                OnPhoneNumberUsageChanged();
                raiseTextFieldChangedEVent();
            }
        }
        
        /// <summary>
        /// Maps a localized label to a usage through _phoneUsageTypes. An unknown label throws
        /// KeyNotFoundException; it is shown, the usage stays as it was, and no event is raised.
        /// </summary>
        internal void SetCurrentPhoneUsage(string currentphoneusage)
        {
            try{
                VSCommunicatorLib.PhoneNumberUsage usage = _phoneUsageTypes[currentphoneusage];
                _currentNewContact.PhoneUsage = usage;
                raiseTextFieldChangedEVent();
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
            }
        }

        internal EditContactStateEnum EditContactState
        {
            get
            {
                return _editContactState;
            }
            set
            {
                _editContactState = value;
            }
        }
        #endregion
        
        #region Methods

        internal void SetApplication(Application app)
        {
            _app = app;
        }

        private void raiseTextFieldChangedEVent()
        {
            OnTextFieldChanged();
        }
        
        /// <summary>
        /// Copies each field of the collection entry at index into the working copy. It raises no
        /// event and does not change CurrentListIndex. Convert.ToInt16 throws OverflowException for
        /// an index above 32767.
        /// </summary>
        internal void AssignCurrentContact(int index)
        {
            ContactCollection con = _app.ActiveUser.UserTools.ContactCollection;

            _currentNewContact.Email = con.GetAt(Convert.ToInt16(index)).EMailAddress;
            _currentNewContact.Name = con.GetAt(Convert.ToInt16(index)).Name;
            _currentNewContact.PhoneNumber = con.GetAt(Convert.ToInt16(index)).CellPhoneNumber;
            _currentNewContact.PhoneUsage = con.GetAt(Convert.ToInt16(index)).PhoneNumberUsage;
            _currentNewContact.PictureFilePath = con.GetAt(Convert.ToInt16(index)).Picture;
        }
        
        /// <summary>
        /// Writes the working copy into the collection entry at CurrentListIndex but does not save
        /// the collection; the caller must call Save afterwards. Callers make sure the index is
        /// valid first.
        /// </summary>
        internal void AssignCollectionContact()
        {
            ContactCollection con = _app.ActiveUser.UserTools.ContactCollection;

            con.GetAt(Convert.ToInt16(CurrentListIndex)).EMailAddress = _currentNewContact.Email;
            con.GetAt(Convert.ToInt16(CurrentListIndex)).Name = _currentNewContact.Name;
            con.GetAt(Convert.ToInt16(CurrentListIndex)).CellPhoneNumber = _currentNewContact.PhoneNumber;
            con.GetAt(Convert.ToInt16(CurrentListIndex)).PhoneNumberUsage = _currentNewContact.PhoneUsage;
            con.GetAt(Convert.ToInt16(CurrentListIndex)).Picture = _currentNewContact.PictureFilePath;
            
        }
        /// <summary>
        /// Copies the fields of a new Contact into the working copy, clears the selection index,
        /// and then notifies the list views.
        /// </summary>
        internal void DeselectContact()
        {
            CurrentNewContact = new Contact();
            CurrentListIndex = -1;
            OnContactsChanged();
        }
        /// <summary>
        /// Support method that return the contact list entry that is currently addressed by the contact buttons.
        /// </summary>
        /// <param name="uiListIndex">Index button</param>
        internal int GetContactListEntry(int uiListIndex)
        {
            // if contact list empty, don't try to access it
            if (_app.ActiveUser.UserTools.ContactCollection.Count == 0)
            {
                return -1;
            }
            // A row maps to offset plus position only if that index lies inside the collection;
            // for example, with 12 contacts and offset 10, position 1 gives 11, while position 2
            // gives 12 and returns -1.
            if (uiListIndex + _scrolloffsetContactList >= _app.ActiveUser.UserTools.ContactCollection.Count || uiListIndex + _scrolloffsetContactList < 0)
            {
                return -1;
            }
           
            return uiListIndex + _scrolloffsetContactList;
        }
        
        /// <summary>
        /// Rows outside the collection are ignored without any event. For a valid row, the working
        /// copy is loaded, the index is stored and the views are notified, in that order.
        /// </summary>
        internal void SelectContact(int listIndex)
        {
            int contactListEntry = GetContactListEntry(listIndex);
            if (contactListEntry >= 0)
            {
                AssignCurrentContact(contactListEntry);
                setCurrentListIndexWithRelativePosition(listIndex);
                OnContactsChanged();
            }
            
        }
        
        /// <summary>
        /// Update the number of list items available on the ContactsPlugin UI.
        /// </summary>
        internal void DetermineUIListSize()
        {
          
             // Each control type reports the highest list index on the active page, and adding 1
             // turns that into a row count; for example, a highest index of 4 gives 5 rows.
             Page activePage = _plugin.DisplayDocument.Display.ActivePage;

             int contactListItemButtonsUiListSize = activePage.GetHighestListIndexByType(ContactListItemButtonType.ButtonTypeID) + 1;
             int contactListItemBackgroundButtonsUiListSize = activePage.GetHighestListIndexByType(ContactListItemBackgroundButtonType.ButtonTypeID) + 1;
             int contactListItemSmallTextLabelUiListSize = activePage.GetHighestListIndexByType("{AA2857E6-B060-4BD2-8DFD-0DE2E72BE0C6}") + 1;
             int contactListItemBigTextLabelUiListSize = activePage.GetHighestListIndexByType("{5180479D-F634-4A0C-B066-4EA8C3E7745E}") + 1;

             int[] uiListSizes = { contactListItemButtonsUiListSize, contactListItemBackgroundButtonsUiListSize,
                  contactListItemSmallTextLabelUiListSize, contactListItemBigTextLabelUiListSize };

             // The type with the most rows on the page decides the page size.
             UIListSize = uiListSizes.Max();
        }

        /// <summary>
        /// Steps back one page and clamps at 0; for example, offset 5 with a page size of 4 gives
        /// 1, while offset 3 gives -1 and is clamped to 0. The event is raised even if the offset
        /// did not change.
        /// </summary>
        internal void ScrollContactsUp()
        {
            _scrolloffsetContactList -= _uiListSize;
            if (_scrolloffsetContactList < 0)
            {
                _scrolloffsetContactList = 0;
            }
            _resetScrollOffsetOnPageClose = false;
            OnContactsChanged();
        }

        internal void ScrollContactsDown()
        {
            // Moves forward only if the next page would start inside the collection; for example,
            // with 12 contacts and a page size of 5, offset 5 moves to 10, and offset 10 stays
            // because 15 is not below 12.
            if (_scrolloffsetContactList + _uiListSize < _app.ActiveUser.UserTools.ContactCollection.Count)
            {
                _scrolloffsetContactList += _uiListSize;
                _resetScrollOffsetOnPageClose = false;
                OnContactsChanged();
            }
        }
        internal void ScrollContactsBottom()
        {
            // The page-size check avoids dividing by zero, and integer division rounds down to the
            // start of the last page: 12 contacts and a page size of 5 give (11 / 5) * 5 = 10.
            // This method raises no event and leaves the reset flag as it is.
            if (_scrolloffsetContactList + _uiListSize < _app.ActiveUser.UserTools.ContactCollection.Count && _uiListSize>0)
            {
                _scrolloffsetContactList = Math.Abs((_app.ActiveUser.UserTools.ContactCollection.Count-1) / _uiListSize) * _uiListSize;
            }
        }

        /// <summary>
        /// Raises no event; callers that need the views refreshed must raise OnContactsChanged
        /// themselves.
        /// </summary>
        internal void ScrollContactsTop()
        {
            _scrolloffsetContactList = 0;
        }

        /// <summary>
        /// Any usage value not listed here, including MessagingAndCalling, returns the "Both"
        /// label.
        /// </summary>
        internal string PhoneUsageToString(PhoneNumberUsage phoneusage)
        {
            switch (phoneusage)
            {
                case VSCommunicatorLib.PhoneNumberUsage.pnuMessagingOnly:
                    return LanriNia.Communicator.ContactsPlugin.Properties.Resources.TextMessagingOnly;
                case VSCommunicatorLib.PhoneNumberUsage.pnuCallingOnly:
                    return LanriNia.Communicator.ContactsPlugin.Properties.Resources.CallingOnly;
              
                    
                case VSCommunicatorLib.PhoneNumberUsage.pnuMessagingAndCalling:
                default:
                    return LanriNia.Communicator.ContactsPlugin.Properties.Resources.Both;
            }
        }

        /// <summary>
        /// Resets the offset to 0 only if no scroll has happened since the flag was set, and raises
        /// the change event only in that case.
        /// </summary>
        internal void OnPageClose()
        {
            if (_resetScrollOffsetOnPageClose == true)
            {
                _scrolloffsetContactList = 0;
                OnContactsChanged();
                _resetScrollOffsetOnPageClose = false;
            }
        }

       

        /// <summary>
        /// Copies the working copy into the edit buffer and publishes it. Nothing happens when no
        /// contact is selected or the name is empty. An empty picture path is set to the default in
        /// the working copy itself. The edit state is not changed here.
        /// </summary>
        internal void ModifyContact()
        {
            if (_app == null)
            {
                throw new NullReferenceException();
            }
            if (CurrentListIndex >= 0)
            {
                if (_currentNewContact.Name == string.Empty)
                {
                    return;
                }
                if (this._currentNewContact.PictureFilePath == string.Empty)
                {
                    _currentNewContact.PictureFilePath = DEFAULT_CONTACT_PICTURE_FILE_PATH;
                }
                _editedContact.Name = _currentNewContact.Name;
                _editedContact.Email = _currentNewContact.Email;
                _editedContact.PhoneNumber = _currentNewContact.PhoneNumber;
                _editedContact.PhoneUsage = _currentNewContact.PhoneUsage;
                _editedContact.PictureFilePath = _currentNewContact.PictureFilePath;
                
                UpdateEditVariables();
             
            }
        }
        
        /// <summary>
        /// Empties the edit buffer and publishes the empty fields; the caller must set
        /// EditContactState to EDIT_NEW_CONTACT separately for the save to add a contact.
        /// </summary>
        internal void AddNewContact()
        {
            //This command requires membervariable Application to be set
            if (_app == null)
            {
                throw new NullReferenceException();
            }

            ClearEditedContact();
            UpdateEditVariables();

          
        }
        
        /// <summary>
        /// Resets the edited contact object to empty values
        /// </summary>
        private void ClearEditedContact()
        {
            _editedContact.Name = string.Empty;
            _editedContact.Email = string.Empty;
            _editedContact.PhoneNumber = string.Empty;
            _editedContact.PhoneUsage = DEFAULT_PHONE_USAGE;
            _editedContact.PictureFilePath = DEFAULT_CONTACT_PICTURE_FILE_PATH;
        }
        
        /// <summary>
        /// Writes the edited contact's fields to the edited contact variables
        /// </summary>
        private void UpdateEditVariables()
        {
            // Publishes name, email, phone number and the usage label to plugin variables looked
            // up by ID; the picture path is not published. OnTextFieldChanged is raised after all
            // four are set.
            _plugin.GetVariableByID("{1E415A02-5DC6-4AC7-B954-83C610BDBFFD}").SetValue(_editedContact.Name, true);
            _plugin.GetVariableByID("{A56CCAEB-CD43-4795-995A-264D2A15B06E}").SetValue(_editedContact.Email, true);
            _plugin.GetVariableByID("{EACBD59D-6A2C-4FA1-8FD1-E0761CDFC16A}").SetValue(_editedContact.PhoneNumber, true);
            _plugin.GetVariableByID("{46E2C556-0877-435C-A414-F8AF12216BBD}").SetValue(PhoneUsageToString(_editedContact.PhoneUsage), true);
            OnTextFieldChanged();
        }
        
        /// <summary>
        /// Clears the edit state and the edit buffer; the working copy and the collection are not
        /// changed.
        /// </summary>
        internal void CancelContactChanges()
        {
            EditContactState = EditContactStateEnum.UNDEFINED;
            
            ClearEditedContact();
            UpdateEditVariables();
        }

        /// <summary>
        /// Runs in this order: check the name, default the picture, write according to the edit
        /// state, reset the buffer, save the collection, reload the working copy, notify, then
        /// navigate. An empty name or an UNDEFINED state returns early, and the edit buffer then
        /// keeps its contents.
        /// </summary>
        internal void SaveContactChanges(string errormessagepage, string continuetopage)
        {
            //This command requires membervariable Application to be set
            if (_app == null)
            {
                throw new NullReferenceException();
            }

            // Check if the name is empty and if so show the error message page
            if (_editedContact.Name == string.Empty)
            {
                // The error page is opened only if a page with that name exists; either way the
                // save is skipped.
                if (DoesPageExist(errormessagepage))
                {
                    VSCommunicatorLib.INavigationHandler nh = _plugin.DisplayDocument.Application.Tools.NavigationHandler as VSCommunicatorLib.INavigationHandler;
                    nh.GoToPage(errormessagepage);

                }
                return;
            }
            if(_editedContact.PictureFilePath == string.Empty)
            {
                _editedContact.PictureFilePath = DEFAULT_CONTACT_PICTURE_FILE_PATH;
            }
            //Save the edited contact to the contactcollection
            if (_editContactState == EditContactStateEnum.EDIT_EXISTING_CONTACT)
            {
                SaveModifiedContact();
                
            }
            else if(_editContactState == EditContactStateEnum.EDIT_NEW_CONTACT)
            {
                SaveNewContact();

            }
            else
            {
                return;
            }

            EditContactState = EditContactStateEnum.UNDEFINED;

            //Clear edit fields
            ClearEditedContact();
            UpdateEditVariables();

            // CurrentListIndex is captured before Save and restored after it, so any change made
            // to it during Save is undone before the working copy is reloaded from that index.
            int saveCurrentListIndex = CurrentListIndex;
            _app.ActiveUser.UserTools.ContactCollection.Save();
            CurrentListIndex = saveCurrentListIndex;
            AssignCurrentContact(CurrentListIndex);

            //Notify the main contactlist of the insertion
            OnContactsChanged();

            // If no page with that name exists, the display stays on the current page.
            if (DoesPageExist(continuetopage))
            {
                VSCommunicatorLib.INavigationHandler nh = _plugin.DisplayDocument.Application.Tools.NavigationHandler as VSCommunicatorLib.INavigationHandler;
                nh.GoToPage(continuetopage);
            }
        }

        /// <summary>
        /// With no selection nothing is written, but SaveContactChanges still goes on to clear the
        /// buffer and save. If writing to the collection fails, the exception is shown and
        /// swallowed after the working copy has already been updated.
        /// </summary>
        internal void SaveModifiedContact()
        {
            if (CurrentListIndex >= 0)
            {
                AssignEditedToCurrentContact();

                //Write the changes to the collection item
                try
                {
                    AssignCollectionContact();
                   
                }
                catch (Exception e)
                {
                    ExceptionHandler.ShowException(e);
                }
                
            }
        }

        /// <summary>
        /// Simple utility method for moving values from edited contact to current contact
        /// </summary>
        private void AssignEditedToCurrentContact()
        {
            _currentNewContact.Name = _editedContact.Name;
            _currentNewContact.Email = _editedContact.Email;
            _currentNewContact.PhoneNumber = _editedContact.PhoneNumber;
            _currentNewContact.PhoneUsage = _editedContact.PhoneUsage;
            _currentNewContact.PictureFilePath = _editedContact.PictureFilePath;
        }

        /// <summary>
        /// Add's return value becomes CurrentListIndex, so AssignCollectionContact fills the new
        /// entry. Exceptions are not caught here.
        /// </summary>
        internal void SaveNewContact()
        {
            //Insert new contact at the last position
            CurrentListIndex = _app.ActiveUser.UserTools.ContactCollection.Add();
            AssignEditedToCurrentContact();
            AssignCollectionContact();
        }

        /// <summary>
        /// Helper method given PageName String check whether this page exists and return true, else return false
        /// </summary>
         private bool DoesPageExist(string pageName)
         {
            PageCollectionHandler pageCollectionHandler = new PageCollectionHandler(_plugin.DisplayDocument.Display.Pages);
            // GetIndex returns -1 or lower when no page has that name, so any non-negative index
            // counts as a match.
            int PageIndex = _plugin.DisplayDocument.Display.Pages.GetIndex(pageName);

            //If we have found a match return true
            if (PageIndex > -1)
            {
                return true;
            }
            else
            {
                return false;
            }
         }

        /// <summary>
         /// Move the current contact a specified amount to up, down, bottom or top.
        /// </summary>
        internal void MoveContact(int moveDestination)
        {
            // An empty name stops the method before any event is raised. An empty picture path is
            // defaulted in the working copy only. A destination that matches none of the values
            // moves nothing but still raises OnContactsChanged.
            if (_app == null)
            {
                throw new NullReferenceException();
            }
            if (_currentNewContact.Name == string.Empty)
            {
                return;
            }
            if (this._currentNewContact.PictureFilePath == string.Empty)
            {
                _currentNewContact.PictureFilePath = DEFAULT_CONTACT_PICTURE_FILE_PATH;
            }

            if (moveDestination == (int)MoveDestination.Down)
            {
                MoveContactDown();
            }
            else if (moveDestination == (int)MoveDestination.Up)
            {
                MoveContactUp();
            }
            else if (moveDestination == (int)MoveDestination.Top)
            {
                MoveContactTop();
            }
            else if (moveDestination == (int)MoveDestination.Bottom)
            {
                MoveContactBottom();
            }
            OnContactsChanged();
        }

        /// <summary>
        /// Move the current contact one step down / toward the end of the list.
        /// </summary>
        internal void MoveContactDown()
        {
            
            //Move selected item Down
            if (CurrentListIndex>=0)
            {
                // The last contact cannot move down; for example, with 5 contacts, index 4 fails
                // the check 5 < 5.
                if (CurrentListIndex + 1 < _app.ActiveUser.UserTools.ContactCollection.Count)
                {
                    try
                    {
                        _contactChangesOnPage = true;
                        // The flag is set before the swap, so NotifyContactChange treats the list
                        // as reordered even if Swap or Save throws. The index is advanced only
                        // after both calls return.
                        _app.ActiveUser.UserTools.ContactCollection.Swap(Convert.ToInt16(CurrentListIndex), Convert.ToInt16(CurrentListIndex + 1));
                        _app.ActiveUser.UserTools.ContactCollection.Save();
                        CurrentListIndex += 1;
                    }
                    catch (Exception e)
                    {
                        ExceptionHandler.ShowException(e);
                    }
                }
            }
            //Scroll the list down if necessary
            if (CurrentListIndex>=_scrolloffsetContactList+_uiListSize)
            {
                ScrollContactsDown();
            }
        }
        /// <summary>
        /// Move the current contact one step up / toward the beginning of the list.
        /// </summary>
        internal void MoveContactUp()
        {
           
            //Move selected item up
            if (CurrentListIndex-1 >= 0)
            {
                try
                {
                    _contactChangesOnPage = true;
                    _app.ActiveUser.UserTools.ContactCollection.Swap(Convert.ToInt16(CurrentListIndex), Convert.ToInt16(CurrentListIndex - 1));
                    _app.ActiveUser.UserTools.ContactCollection.Save();
                    CurrentListIndex -= 1;
                }
                catch (Exception e)
                {
                    ExceptionHandler.ShowException(e);
                }
                
               
            }
            //Scroll the view up if line is outside
            if (_scrolloffsetContactList>CurrentListIndex && CurrentListIndex>=0)
            {
                ScrollContactsUp();
            }
        }

        /// <summary>
        /// The current contact is moved to the beginning of the list.
        /// </summary>
        internal void MoveContactTop()
        {
          
            //Move selected item to the top
            if (CurrentListIndex > 0)
            {
                try
                {
                    _contactChangesOnPage = true;
                    // Inserting a blank entry at 0 shifts the selected contact to index+1; the
                    // swap puts it at 0, and RemoveAt drops the blank entry. For A B C D with
                    // index 3, the steps give _ A B C D, then D A B C _, then D A B C.
                    _app.ActiveUser.UserTools.ContactCollection.InsertNewContactAt(0);
                    _app.ActiveUser.UserTools.ContactCollection.Swap(Convert.ToInt16(CurrentListIndex + 1), 0);
                    _app.ActiveUser.UserTools.ContactCollection.RemoveAt(Convert.ToInt16(CurrentListIndex + 1));
                    _app.ActiveUser.UserTools.ContactCollection.Save();
                    CurrentListIndex = 0;
                }
                catch (Exception e)
                {
                    ExceptionHandler.ShowException(e);
                }
            }
            //Scroll the view to the top if necessary
            if (CurrentListIndex >= 0 && _scrolloffsetContactList > CurrentListIndex)
            {
                ScrollContactsTop();
            }
        }

        /// <summary>
        /// The current contact is moved to the end of the list.
        /// </summary>
        internal void MoveContactBottom()
        {
            
            // Captured before Add; the appended blank entry sits at maxIndex + 1, and the moved
            // contact ends at maxIndex.
            int maxIndex = _app.ActiveUser.UserTools.ContactCollection.Count - 1;
            //Move selected item to the bottom
            if (CurrentListIndex >= 0 && CurrentListIndex < maxIndex)
            {
                try
                {
                    _contactChangesOnPage = true;
                    _app.ActiveUser.UserTools.ContactCollection.Add();
                    // The swap moves the selected contact to the end and leaves the blank entry in
                    // its old slot; RemoveAt then removes the blank and shifts the later entries
                    // down. For A B C D with index 1, the steps give A B C D _, then A _ C D B,
                    // then A C D B, and the contact ends at index 3.
                    _app.ActiveUser.UserTools.ContactCollection.Swap(Convert.ToInt16(CurrentListIndex), Convert.ToInt16(maxIndex + 1));
                    _app.ActiveUser.UserTools.ContactCollection.RemoveAt(Convert.ToInt16(CurrentListIndex));
                    _app.ActiveUser.UserTools.ContactCollection.Save();
                    CurrentListIndex = maxIndex;
                }
                catch (Exception e)
                {
                    ExceptionHandler.ShowException(e);
                }
            }
            //Scroll the view down if necessary
            if (CurrentListIndex >= _scrolloffsetContactList + _uiListSize)
            {
                ScrollContactsBottom();
            }
        }
        /// <summary>
        /// Removes the entry and saves the collection, but leaves CurrentListIndex and the working
        /// copy as they are and raises no event.
        /// </summary>
        internal void DeleteCurrentContact()
        {
            //This command requires membervariable Application to be set
            if (_app == null)
            {
                throw new NullReferenceException();
            }

            //Remove the current contact from the contactcollection
            if (CurrentListIndex >= 0)
            {
                _app.ActiveUser.UserTools.ContactCollection.RemoveAt(Convert.ToInt16(CurrentListIndex));
                _app.ActiveUser.UserTools.ContactCollection.Save();
            }
        }
        /// <summary>
        /// Deselects the current contact unless contacts were reordered on the page; in that case only the
        /// _contactChangesOnPage membervariable is reset.
        /// </summary>
        internal void NotifyContactChange()
        {
            //This command requires membervariable Application to be set
            if (_app == null)
            {
                throw new NullReferenceException();
            }

            // When the change was not a reorder, the selection is cleared.
            if (_contactChangesOnPage == false)
            {
                DeselectContact();
                // If the offset now equals the count, the visible page is empty; for example,
                // deleting one of 11 contacts at offset 10 leaves offset 10 equal to count 10, so
                // the list scrolls back one page.
                if (_scrolloffsetContactList == _app.ActiveUser.UserTools.ContactCollection.Count)
                {
                    ScrollContactsUp();
                }
            }
            else
            {
                _contactChangesOnPage = false;
            }
        }
        #endregion

        #region EventHandling

        /// <summary>
        /// UNDEFINED is 0, so it is also the default value; the other two states are 1 and 2.
        /// </summary>
        internal enum EditContactStateEnum
        {
            UNDEFINED = 0,
            EDIT_NEW_CONTACT,
            EDIT_EXISTING_CONTACT
        };

        /// <summary>
        /// All the handlers take no arguments; subscribers read the new values back through this
        /// document's properties.
        /// </summary>
        internal delegate void ContactsChangedEventHandler();
        internal delegate void TextFieldChangedEventHandler();
        internal delegate void NameFieldChangedEventHandler();
        internal delegate void PhoneNumberUsageChangedEventHandler();
        internal delegate void PictureChangedEventHandler();
        
        #endregion
    }
}
