/*
 * Sits between engine services, imported through MEF from assemblies beside the plug-in, and the
 * display's button types, which read contact, recent, search, authorization, message and call data
 * through its getters. The constructor builds empty scroll states and composes the imports. When
 * OnLoginStateChanged sees SignedIn, Init fills the contact list, sizes the scrolls, resets the
 * selections and attaches the engine event handlers; sign-out detaches them and clears the caches.
 * Engine events update scroll totals and selections, then pass the affected button type IDs to
 * UpdateLayout, which redraws only those on the active page and refreshes the window at most once.
 * The contact-list and recent-list selections are kept in step by Skype name through the two index
 * setters, and commands that go through GetContactSkypeName act on the contact selection, falling
 * back to the recent one when it is -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Authorization;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Calls;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.General;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Message;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Recent;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Search;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.User;
using LanriNia.Communicator.SkypePlugin.Properties;
using LanriNia.Communicator.SkypePlugin.Utilities;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.DotNet;
using VSCommunicatorLib;
using IContact = LanriNia.Communicator.SkypeContracts.IContact;
using SoundType = LanriNia.Communicator.Audio.SoundType;
namespace LanriNia.Communicator.SkypePlugin
{
    /// <summary>
    /// Our Skype Document
    /// </summary>
    public class SkypeDocument
    {
        /// <summary>
        /// Popup page that ShowSkypeKitDiscontinuedPopupIfNeeded opens as a global popup through
        /// the navigation handler.
        /// </summary>
        private const string SkypeKitDiscontinuedPopupName = "SkypeKitDiscontinued.cdd";
        /// <summary>
        /// Wildcard pattern handed to DirectoryCatalog in Compose; the leading * accepts any prefix
        /// in front of SkypeEngine.dll.
        /// </summary>
        private const string EngineSearchPattern = @"*SkypeEngine.dll";

        /// <summary>
        /// Defines after which time we don't want to pop up the message window.
        /// </summary>
        private const int NewMessageMaxAge = 30;

        #region Fields

        /// <summary>
        /// Skype names of the current selections. They let an index be found again by name after a
        /// list reorders or changes length; see UpdateSelectedContactIndex and
        /// UpdateSelectedRecentContactIndex.
        /// </summary>
        private string _selectedContactName;
        private string _selectedRecentContactName;
        /// <summary>
        /// Backing fields for SelectedContactIndex and SelectedRecentIndex, where -1 means nothing
        /// is selected. Some methods write them directly so that the synchronizing setters do not
        /// run.
        /// </summary>
        private int _selectedContactIndex;
        private int _selectedRecentIndex;

        /// <summary>
        /// Required is set by RequireSkypeKitDiscontinuedPopup, and Shown is set the first time
        /// that popup check gets past both flags. OnUserLogIn clears both, so the popup is
        /// considered at most once per user login.
        /// </summary>
        private bool _isSkypeKitDiscontinuedPopupShown;
        private bool _isSkypeKitDiscontinuedPopupRequired;

        /// <summary>
        /// Cast to int to index _searchStatuses in GetSearchStatus. It starts at Ready, the enum's
        /// default value.
        /// </summary>
        private SearchStatus _searchStatus;

        /// <summary>
        /// Non-null only between StartCallDurationButtonsUpdate and StopCallDurationButtonsUpdate;
        /// while it exists, its ticks redraw the call-duration buttons.
        /// </summary>
        private FormsBasedTimer _callInProgressTimer;

        /// <summary>
        /// Lazy because its factory reads LoginManager.Value, which is only assigned once Compose
        /// has run. The converter is built the first time LogIn or Shutdown reads Value.
        /// </summary>
        private readonly Lazy<LoginStateChangeEventConverter> _loginStateChangeEventConverter;

        /// <summary>
        /// Creates a local converter which will make the engine events arrive in the Control's thread rather in an arbitrary thread.
        /// </summary>
        public event EventHandler<LoginStateEventArgs> LoginStateChanged;

        /// <summary>
        /// The folder of the plug-in itself, where the engine is installed beside it (the program's
        /// folder), whatever the working directory.
        /// </summary>
        private readonly string _enginePath = Path.GetDirectoryName(typeof(SkypeDocument).Assembly.Location);

        //image key sets constants. Constant names should be the same as button type IDs.

        #region Button Type Sets

        private readonly List<string> _contactRelatedButtons = new List<string>
                                                               {
                                                                   ContactBackgroundListButtonType.ButtonId,
                                                                   ContactNameListButtonType.ButtonId,
                                                                   ContactStatusMessageListButtonType.ButtonId,
                                                                   ContactPictureListButtonType.ButtonId,
                                                                   ContactOnlineStatusListButtonType.ButtonId,
                                                                   SelectedContactOnlineStatusButtonType.ButtonTypeID,
                                                                   SelectedContactStatusMessageButtonType.ButtonTypeID,
                                                                   SelectedContactPictureButtonType.ButtonTypeID,
                                                                   RecentContactOnlineStatusButtonType.ButtonId,
                                                                   UnreadMessageButtonType.ButtonId,
                                                                   ContactMissedCallsListButtonType.ButtonId,
                                                                   AccountConfigurationButtonType.ButtonTypeID,
                                                                   LoggingInStateButtonType.ButtonTypeID,
                                                                   ContactListScrollStatusButtonType.ButtonTypeID
                                                               };

        /// <summary>
        /// Button type IDs redrawn when the recent list changes. Some IDs also appear in the
        /// contact set, so UpdateWholeLayout can redraw them twice.
        /// </summary>
        private readonly List<string> _recentRelatedButtons = new List<string>
                                                              {
                                                                  RecentConversationBackgroundButtonType.ButtonId,
                                                                  RecentContactNameButtonType.ButtonId,
                                                                  RecentContactPictureButtonType.ButtonId,
                                                                  RecentContactOnlineStatusButtonType.ButtonId,
                                                                  RecentUnreadMessageButtonType.ButtonId,
                                                                  RecentMissedCallButtonType.ButtonId,
                                                                  RecentConversationLastDateButtonType.ButtonId,
                                                                  AccountConfigurationButtonType.ButtonTypeID,
                                                                  SelectedContactOnlineStatusButtonType.ButtonTypeID,
                                                                  SelectedContactStatusMessageButtonType.ButtonTypeID,
                                                                  SelectedContactNameButtonType.ButtonTypeID,
                                                                  LoggingInStateButtonType.ButtonTypeID,
                                                                  RecentListScrollStatusButtonType.ButtonTypeID,
                                                                  TotalUnreadMessagesButtonType.ButtonTypeID
                                                              };

        /// <summary>
        /// Button type IDs redrawn when the authorization request list changes, and by
        /// UpdateWholeLayout.
        /// </summary>
        private readonly List<string> _authRelatedButtons = new List<string>
                                                            {
                                                                AuthContactNameListButtonType.ButtonId,
                                                                AuthMessageListButtonType.ButtonId,
                                                                AuthMessageListButtonType.ButtonId,
                                                                AuthContactPictureListButtonType.ButtonId,
                                                                AuthRequestsScrollStatusButtonType.ButtonTypeID,
                                                                TotalAuthRequestButtonType.ButtonTypeID
                                                            };

        /// <summary>
        /// Buttons showing the current user's own status and picture. As a whole set they are only
        /// redrawn by UpdateWholeLayout; the status events redraw single buttons.
        /// </summary>
        private readonly List<string> _userRelatedButtons = new List<string>
                                                            {
                                                                CurrentOnlineStatusButtonType.ButtonId,
                                                                ShowOnlineStatusOptionButtonType.ButtonId,
                                                                ShowUserPictureButtonTime.ButtonTypeID,
                                                                UserStatusMessageButtonType.ButtonId
                                                            };

        /// <summary>
        /// Found-contact buttons, redrawn when a search starts and when it finishes.
        /// UpdateWholeLayout leaves this set out.
        /// </summary>
        private readonly List<string> _searchRelatedButtons = new List<string>
                                                              {
                                                                  FoundContactBackgroundButtonType.ButtonId,
                                                                  FoundContactNameButtonType.ButtonId,
                                                                  FoundContactLocationButtonType.ButtonId,
                                                                  FoundContactLocationButtonType.ButtonId,
                                                                  FoundContactPictureButtonType.ButtonId
                                                              };

        /// <summary>
        /// Entries follow the SearchStatus values: Ready (0) shows an empty string, InProgress (1)
        /// and Finished (2) show the two resource texts.
        /// </summary>
        private readonly List<string> _searchStatuses = new List<string>
                                                        {
                                                            String.Empty,
                                                            Resources.SearchInProgress,
                                                            Resources.SearchFinished
                                                        };
        #endregion

        /// <summary>
        /// -1 marks that no message popup has been opened yet, and ShowIncomingMessagePopup checks
        /// this before asking whether the popup is open. The call popup ID starts at 0 and is
        /// replaced each time IncomingCallReceived opens a popup.
        /// </summary>
        private int _incomingMessagePopUpId = -1;  
        private int _incomingCallPopUpId;
        /// <summary>
        /// Checked by Shutdown and by the device-changed handler, which applies a new output device
        /// at once only while this is true.
        /// </summary>
        private bool _skypeStarted;
        private readonly SoundManager _soundManager;
        /// <summary>
        /// Output device for call sound that SetOutputDevice hands to the engine. Init and
        /// Instance_OnOutputDeviceSettingChanged replace it.
        /// </summary>
        private OutputDevice _pendingOutputDeviceSetting;
        #endregion

        #region Plugin members

        /// <summary>
        /// MEF imports filled in by Compose. Each Lazy waits until its Value is first read before
        /// creating the engine object.
        /// </summary>
        [Import] private Lazy<IContactManager> ContactManager { get; set; }
        [Import] private Lazy<ILoginManager> LoginManager { get; set; }
        [Import] private Lazy<ISkypeUser> SkypeUser { get; set; }
        [Import] private Lazy<ICallManager> CallManager { get; set; }
        [Import] private Lazy<IMessageManager> MessageManager { get; set; }
        /// <summary>
        /// Host display used to reach the active page, the button handler, the navigation handler
        /// and the window. It must be assigned before any event handler or command here that
        /// updates layout or opens a popup.
        /// </summary>
        public VSCommunicatorLib.DisplayDocument DisplayDocument { get; set; }
        /// <summary>
        /// Message shown by the message popup. It is either the manager's pending message or an
        /// NMessage built for a missed call.
        /// </summary>
        public ISkypeMessage PendingSkypeMessage { get; set; }
        /// <summary>
        /// Read again from CallManager.GetPendingCall on call events, and set to null in
        /// CleanDocument.
        /// </summary>
        public ISkypeCallInt PendingSkypeCall { get; set; }
        public VisualStyle HistoryPeriodListButtonStyle { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Scrolls and styles get empty values first, so getters called before login do not meet
        /// null. Init replaces them with real counts.
        /// </summary>
        public SkypeDocument()
        {
            ContactListScroll = new Scroll(0);
            RecentListScroll = new Scroll(0);
            SearchListScroll = new Scroll(0);
            AuthListScroll = new Scroll(0);
            ParticipantListScroll = new Scroll(0);
            ContactListButtonStyle = new VisualStyle();
            HistoryPeriodListButtonStyle = new VisualStyle();

            _loginStateChangeEventConverter = new Lazy<LoginStateChangeEventConverter>(() => new LoginStateChangeEventConverter(LoginManager.Value));

            // Compose has to run before SoundManager is built, because the Lazy managers passed to
            // it are null until the imports are satisfied.
            Compose();

            _soundManager = new SoundManager(ContactManager, CallManager, MessageManager);
        }

        /// <summary>
        /// Satisfies the [Import] properties on this instance. Any exception from building the
        /// catalog or composing is passed to ExceptionHandler.ShowException and not rethrown, so
        /// the constructor still finishes.
        /// </summary>
        private void Compose()
        {
            try
            {
                // Only assemblies in the engine folder whose names match *SkypeEngine.dll are
                // scanned, so the imports can only be satisfied by an engine that sits next to the
                // plug-in.
                var innerCatalog = new DirectoryCatalog(_enginePath, EngineSearchPattern);
                var aggregateCatalog = new ProxyPartCatalog(innerCatalog);
                var container = new CompositionContainer(aggregateCatalog);
                container.ComposeParts(this);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }
        }

        #endregion

        /// <summary>
        /// Called by OnLoggedIn after sign-in. The contact list is filled first because the scroll
        /// totals read AllContacts.Count, RecentContactsCount and the authorization request count
        /// from the freshly filled manager.
        /// </summary>
        private void Init()
        {
            ContactManager.Value.FillContactList();

            ContactListScroll = new Scroll(ContactManager.Value.AllContacts.Count);
            RecentListScroll = new Scroll(ContactManager.Value.RecentContactsCount);
            SearchListScroll = new Scroll(0);
            AuthListScroll = new Scroll(ContactManager.Value.GetAuthRequestsCount());
            ParticipantListScroll = new Scroll(ContactManager.Value.AllContacts.Count);

            ContactListButtonStyle = new VisualStyle();
            HistoryPeriodListButtonStyle = new VisualStyle();

            // All three selections start at -1. The contact setter also runs the recent-side sync,
            // but SelectedRecentIndex is assigned -1 right after, so both end at -1.
            SelectedContactIndex = -1;
            SelectedRecentIndex = -1;
            SelectedAuthIndex = -1;

            SelectedParticipants = new Dictionary<int, string>();

            // Takes the output device currently chosen for call sound and applies it now, so the
            // first call uses it without waiting for a change event.
            _pendingOutputDeviceSetting = AudioHandlerSingleton.Instance.SelectedOutputDeviceManager.GetOutputDevice(SoundType.CallsSound);
            SetOutputDevice();

            // Removing the handlers before adding them keeps a repeated sign-in from attaching
            // each handler a second time.
            Unsubscribe();
            Subscribe();
        }

        /// <summary>
        /// Runs on sign-out. The pending call is ended and its popup closed, and the handlers are
        /// detached before the three manager caches are cleared, so no event redraws from emptied
        /// caches. The Scroll objects are kept and only their totals are set to zero.
        /// </summary>
        private void CleanDocument()
        {
            FinishPendingCall();

            Unsubscribe();

            PendingSkypeCall = null;

            CallManager.Value.ClearCache();
            ContactManager.Value.ClearCache();
            MessageManager.Value.ClearChache();

            ContactListScroll.TotalItemsCount = 0;
            ParticipantListScroll.TotalItemsCount = 0;
            RecentListScroll.TotalItemsCount = 0;
            AuthListScroll.TotalItemsCount = 0;
        }

        /// <summary>
        /// Pairs line for line with Unsubscribe. Any handler added here has to be removed there
        /// too, or it stays attached after sign-out.
        /// </summary>
        private void Subscribe()
        {
            ContactManager.Value.ContactStateChanged += SkypeContactStateChanged;
            ContactManager.Value.RecentListUpdated += RecentListUpdated;
            ContactManager.Value.SearchFinished += SearchFinished;
            ContactManager.Value.AuthListUpdated += AuthorizationListUpdated;
            ContactManager.Value.RecentTopicChanged += RecentTopicUpdated;

            SkypeUser.Value.StatusChanged += OnlineStatusChanged;
            SkypeUser.Value.StatusMessageChanged += StatusMessageChanged;

            CallManager.Value.SkypeCallReceived += IncomingCallReceived;
            CallManager.Value.SkypeCallInProgress += SkypeCallInProgressHandler;
            CallManager.Value.SkypeCallEnded += SkypeCallEndedHandler;
            CallManager.Value.SkypeCallStatusChanged += SkypeCurrentCallStatusChangedHandler;

            MessageManager.Value.NewIncomingMessageReceived += IncomingMessageReceived;
            MessageManager.Value.MessageSending += ChatMessageSending;
            MessageManager.Value.MessageSent += ChatMessageSent;

            _soundManager.Subscribe();

            // Metrics logging hangs off the same call and message events as the UI handlers, so it
            // starts and stops with them.
            CallManager.Value.SkypeCallReceived += MetricsManager.LogIncomingCallReceived;
            MessageManager.Value.NewIncomingMessageReceived += MetricsManager.LogNewIncomingMessageReceived;
            MessageManager.Value.MessageSent += MetricsManager.LogMessageSent;

            AudioHandlerSingleton.Instance.SelectedOutputDeviceManager.SelectedOutputDeviceChanged += Instance_OnOutputDeviceSettingChanged;
        }

        private void Unsubscribe()
        {
            ContactManager.Value.ContactStateChanged -= SkypeContactStateChanged;
            ContactManager.Value.RecentListUpdated -= RecentListUpdated;
            ContactManager.Value.SearchFinished -= SearchFinished;
            ContactManager.Value.AuthListUpdated -= AuthorizationListUpdated;
            ContactManager.Value.RecentTopicChanged -= RecentTopicUpdated;

            SkypeUser.Value.StatusChanged -= OnlineStatusChanged;
            SkypeUser.Value.StatusMessageChanged -= StatusMessageChanged;

            CallManager.Value.SkypeCallReceived -= IncomingCallReceived;
            CallManager.Value.SkypeCallInProgress -= SkypeCallInProgressHandler;
            CallManager.Value.SkypeCallEnded -= SkypeCallEndedHandler;
            CallManager.Value.SkypeCallStatusChanged -= SkypeCurrentCallStatusChangedHandler;

            MessageManager.Value.NewIncomingMessageReceived -= IncomingMessageReceived;
            MessageManager.Value.MessageSending -= ChatMessageSending;
            MessageManager.Value.MessageSent -= ChatMessageSent;

            _soundManager.Unsubscribe();
            
            CallManager.Value.SkypeCallReceived -= MetricsManager.LogIncomingCallReceived;
            MessageManager.Value.NewIncomingMessageReceived -= MetricsManager.LogNewIncomingMessageReceived;
            MessageManager.Value.MessageSent -= MetricsManager.LogMessageSent;

            AudioHandlerSingleton.Instance.SelectedOutputDeviceManager.SelectedOutputDeviceChanged -= Instance_OnOutputDeviceSettingChanged;
        }

        /// <summary>
        /// Looks the name up in the recent list. Callers store the result straight into the recent
        /// index without checking it.
        /// </summary>
        private int GetRecentIndexByContactName(string contactName)
        {
            return ContactManager.Value.GetRecentContactIndexByName(contactName);
        }

        /// <summary>
        /// The same as GetSelectedContactSkypeName only for recent list.
        /// </summary>
        private string GetSelectedRecentContactSkypeName()
        {
            // The contact is fetched before the index is checked, so an index of -1 is also passed
            // to GetRecentContact. Either a null contact or a negative index gives an empty
            // string.
            IContact contact = ContactManager.Value.GetRecentContact(SelectedRecentIndex);

            if (contact == null)
            {
                return string.Empty;
            }
            
            if (SelectedRecentIndex <= -1)
            {
                return String.Empty; 
            }

             return contact.SkypeName;
        }

        /// <summary>
        /// This event is fired by Contact Manager when the state of any of the contacts changes.
        /// </summary>
        private void SkypeContactStateChanged(object sender, EventArgs e)
        {
            //Refresh ScrollStatus numbers
            ContactListScroll.TotalItemsCount = ContactManager.Value.AllContacts.Count;
            ParticipantListScroll.TotalItemsCount = ContactManager.Value.AllContacts.Count;

            // A change in contact state can reorder the list, so the selected index is looked up
            // again from the stored Skype name before the contact buttons are redrawn.
            UpdateSelectedContactIndex();

            UpdateLayout(_contactRelatedButtons);
        }

        /// <summary>
        /// Asks the page how many buttons of this type it holds. Only when there is at least one
        /// does it redraw them and return true, which tells the caller that a window refresh is
        /// needed.
        /// </summary>
        private bool UpdateButton(Page activePage, ButtonTypeHandler buttonHandler, string buttonId)
        {
            if (activePage.GetButtonCountByType(buttonId) > 0)
            {
                buttonHandler.UpdateButtonsByType(buttonId);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the field directly rather than through the setter, so the recent selection is not
        /// derived again.
        /// </summary>
        public void UpdateSelectedContactIndex()
        {
            _selectedContactIndex = GetContactIndexByContactName(_selectedContactName);
        }

        private int GetContactIndexByContactName(string selectedContactName)
        {
            return ContactManager.Value.GetContactIndexByName(selectedContactName);
        }

        public void Startup()
        {
        }

        /// <summary>
        /// The flag is cleared before anything else, so a second call returns at once. The
        /// converter's handler and the engine handlers are then detached before the engine is
        /// stopped.
        /// </summary>
        public void Shutdown()
        {
            if (_skypeStarted == false)
                return;

            _skypeStarted = false;

            _loginStateChangeEventConverter.Value.LoginStateChanged -= OnLoginStateChanged;

            Unsubscribe();
            LoginManager.Value.StopSkype();
        }

        /// <summary>
        /// Set only by OnCredentialsChanged.
        /// </summary>
        public bool AccountIsConfigured { get; private set; }

        public LoginStateEnum LoginState
        {
            get { return LoginManager.Value.LoginState; }
        }

        /// <summary>
        /// Creates a Skype client if necessary, then logs in a user if there is one specified and that user is not currently logged in.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        public void LogIn(string userName, string password)
        {
            // The checks run in this order, and each one logs and returns without touching the
            // engine.
            if (AccountIsConfigured == false)
            {
                Logger.Instance.Info("Skipping log-in of skype since the user hasn't set up an account.");
                return;
            }

            if (LoginAllowed() == false)
            {
                Logger.Instance.Info("'" + userName + "' not allowed to log in.");
                return;
            }

            if (!IsCorrectWindowsVersion())
            {
                Logger.Instance.Info("Current version of Windows isn't supported. Skype kit doesn't support Windows 8.1 or higher.");
                return;
            }

            // Only SignedOut starts a login. OnLoginStateChanged is attached before
            // LoginManager.LogIn is called, so the state change that results is not missed. States
            // other than SignedOut and SignedIn fall through with no action.
            if (LoginManager.Value.LoginState == LoginStateEnum.SignedOut)
            {
                Logger.Instance.Debug("'" + userName + "' not logged in, attempting to log in.");
                UpdateLoginStateLayout();
                _loginStateChangeEventConverter.Value.LoginStateChanged += OnLoginStateChanged;
                LoginManager.Value.LogIn(userName, password);
            }
            else if (LoginManager.Value.LoginState == LoginStateEnum.SignedIn)
            {
                Logger.Instance.Debug("User was already logged in.");
                // No engine state change will follow when already signed in, so LoginStateChanged
                // is raised directly with the already-logged-in text.
                FireLoginChangedEvent(LoginStateEnum.SignedIn, Resources.AlreadyLoggedInMessage);
            }
        }

        /// <summary>
        /// Temp folders are cleared, then Init rebuilds the state, then every button set except the
        /// search set is redrawn.
        /// </summary>
        private void OnLoggedIn()
        {
            SkypeUser.Value.ClearTempFolders();
            Init();
            UpdateWholeLayout();
            Logger.Instance.Info("Done logging in user.");
        }

        /// <summary>
        /// Only asks the engine to sign out. The cleanup happens in OnLoggedOut once the converter
        /// reports SignedOut.
        /// </summary>
        public void LogOut()
        {
            Logger.Instance.Info("Logging user out.");
            LoginManager.Value.LogOut();
        }

        /// <summary>
        /// The converter's handler is detached first, so the next LogIn attaches it exactly once.
        /// </summary>
        private void OnLoggedOut()
        {
            _loginStateChangeEventConverter.Value.LoginStateChanged -= OnLoginStateChanged;

            CleanDocument();
            UpdateWholeLayout();
            Logger.Instance.Info("Done logging user out.");
        }

        /// <summary>
        /// This getter and the contact getters below return an empty string when the contact
        /// manager returns null for the index, for example an index past the end of the list.
        /// </summary>
        public string GetContactPicturePath(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetContact(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.Picture;
        }

        public string GetContactStatus(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetContact(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.OnlineStatus.GetDescription();
        }

        public string GetContactName(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetContact(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.FullName;
        }

        public string GetContactStatusMessage(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetContact(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.StatusMessage;
        }

        /// <summary>
        /// The found-contact getters read the search result list rather than the contact list; a
        /// null entry there also gives an empty string.
        /// </summary>
        public string GetFoundContactName(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetFoundContact(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.FullName;
        }

        public string GetFoundContactLocation(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetFoundContact(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.Location;
        }

        public string GetFoundContactPicturePath(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetFoundContact(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.Picture;
        }

        /// <summary>
        /// The integer is passed to the engine unchanged; no range check is made here.
        /// </summary>
        public void SetMyStatus(int status)
        {
            SkypeUser.Value.SetOnlineStatus(status);
        }

        public string GetMyStatus()
        {
            return SkypeUser.Value.GetOnlineStatus().GetDescription();
        }

        public string GetCurrentUserName()
        {
            return SkypeUser.Value.GetCurrentUserFullName();
        }

        public string GetUserPicturePath()
        {
            return SkypeUser.Value.GetPicture();
        }

        public string GetCurrentUserStatusMessage()
        {
            return SkypeUser.Value.GetStatusMessage();
        }

        public void SetCurrentUserStatusMessage(string statusMessage)
        {
            SkypeUser.Value.SetStatusMessage(statusMessage);
        }

        /// <summary>
        /// The window is refreshed only when the active page actually shows the current-status
        /// button.
        /// </summary>
        public void OnlineStatusChanged(object sender, EventArgs args)
        {
            if (UpdateButton(DisplayDocument.Display.ActivePage, DisplayDocument.Application.Tools.ButtonTypeHandler,
                             CurrentOnlineStatusButtonType.ButtonId))
            {
                DisplayDocument.Application.Tools.Window.Refresh();
            }
        }

        public void StatusMessageChanged(object sender, EventArgs args)
        {
            if (UpdateButton(DisplayDocument.Display.ActivePage, DisplayDocument.Application.Tools.ButtonTypeHandler,
                             UserStatusMessageButtonType.ButtonId))
            {
                DisplayDocument.Application.Tools.Window.Refresh();
            }
        }

        /// <summary>
        /// The pending call is read before the duration timer starts, because each tick checks that
        /// call's status.
        /// </summary>
        public void SkypeCallInProgressHandler(object sender, EventArgs args)
        {
            PendingSkypeCall = CallManager.Value.GetPendingCall();

            StartCallDurationButtonsUpdate();
        }

        public void SkypeCallEndedHandler(object sender, EventArgs e)
        {
            StopCallDurationButtonsUpdate();
        }

        /// <summary>
        /// Runs on each change of call status. It closes the incoming-call popup, reports a missed
        /// call, clears missed calls for the open chat, then redraws the call-count buttons.
        /// </summary>
        public void SkypeCurrentCallStatusChangedHandler(object sender, EventArgs args)
        {
            PendingSkypeCall = CallManager.Value.GetPendingCall();

            // Any status other than Ringing, for example answered, ended or missed, closes the
            // popup with the last stored call popup ID.
            if (PendingSkypeCall.Status != CallStatus.Ringing)
            {
                DisplayDocument.Application.Tools.NavigationHandler.CloseGlobalPopup(_incomingCallPopUpId);
            }

            // A missed call is shown as a built message: Sender is the recent contact found by the
            // partner's name, and Receiver holds the call's Id. forced=true opens the popup even
            // when the chat window, age or multi-unread rules would stop it.
            if (PendingSkypeCall.Status == CallStatus.MissedByIncoming)
            {
                PendingSkypeMessage = new NMessage
                {
                    Body = string.Format(Resources.MissedCallMessage, PendingSkypeCall.PartnerFullName),
                    Timestamp = DateTime.Now,
                    Sender = ContactManager.Value.GetRecentContact(GetRecentIndexByContactName(PendingSkypeCall.PartnerSkypeName)),
                    Receiver = PendingSkypeCall.Id
                };

                ShowIncomingMessagePopup(true);
            }

            // Missed calls are cleared before the count buttons are redrawn, so the counts show
            // that deletion.
            DeleteMissedCallsIfAlreadyHaveConversation();

            // The missed-call count types and one type given by literal ID are redrawn. The window
            // is then refreshed unconditionally, even if none of them were on the page.
            UpdateLayout(new List<string>
                         {
                             RecentMissedCallButtonType.ButtonId,
                             ContactMissedCallsListButtonType.ButtonId,
                             TotalMissedCallButtonType.ButtonTypeID,
                             "{A3EBF4FF-924C-46FE-BE1C-AA863D16BFF4}"
                         });

            DisplayDocument.Application.Tools.Window.Refresh(); 
        }

        /// <summary>
        /// Creates a FormsBasedTimer with the arguments 1000 and false and enables it. Its ticks
        /// run CallDurationButtonsTimerTick until StopCallDurationButtonsUpdate disposes it.
        /// </summary>
        public void StartCallDurationButtonsUpdate()
        {
            _callInProgressTimer = new FormsBasedTimer(1000, false);
            _callInProgressTimer.OnTick += new OnTickHandler(CallDurationButtonsTimerTick);
            _callInProgressTimer.Enabled = true;
        }

        /// <summary>
        /// Returns at once when no timer exists. Otherwise it disables, disposes and drops the
        /// timer, so the next call in progress creates a fresh one.
        /// </summary>
        public void StopCallDurationButtonsUpdate()
        {
            if (_callInProgressTimer == null)
            {
                return;
            }
            
            _callInProgressTimer.Enabled = false;
            _callInProgressTimer.Dispose();
            _callInProgressTimer = null;
        }

        /// <summary>
        /// Redraws only while a pending call is InProgress and the active page holds a
        /// call-duration button, and only then refreshes the window.
        /// </summary>
        private void CallDurationButtonsTimerTick()
        {
            if ((PendingSkypeCall != null) && (PendingSkypeCall.Status == CallStatus.InProgress))
            {
                bool buttonsExists = DisplayDocument.Display.ActivePage.GetButtonCountByType(CurrentCallDurationButtonType.ButtonTypeID) > 0;
                if (buttonsExists)
                {
                    DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(CurrentCallDurationButtonType.ButtonTypeID);
                    DisplayDocument.Application.Tools.Window.Refresh();
                }
            }
        }

        /// <summary>
        /// A second call event while the stored popup is still open does not open another popup.
        /// The ID returned by OpenGlobalPopup is kept so that answering, finishing or a status
        /// change can close it.
        /// </summary>
        public void IncomingCallReceived(object sender, EventArgs args)
        {
            PendingSkypeCall = CallManager.Value.GetPendingCall();

            if (DisplayDocument.Application.Tools.NavigationHandler.IsGlobalPopupOpen(_incomingCallPopUpId) == false)
            {
                _incomingCallPopUpId = DisplayDocument.Application.Tools.NavigationHandler.OpenGlobalPopup("SkypeIncomingCallPopup.cdd", true);
                DisplayDocument.Application.Tools.Window.Refresh();
            }
        }

        /// <summary>
        /// The output device is set before the call is answered, so call audio goes to the device
        /// that is currently chosen.
        /// </summary>
        public void AnswerPendingCall()
        {
            SetOutputDevice();
            CallManager.Value.AnswerPendingCall();
            DisplayDocument.Application.Tools.NavigationHandler.CloseGlobalPopup(_incomingCallPopUpId);
        }

        public void FinishPendingCall()
        {
            CallManager.Value.FinishPendingCall();
            DisplayDocument.Application.Tools.NavigationHandler.CloseGlobalPopup(_incomingCallPopUpId);
        }

        public long GetPendingCallDuration()
        {
            return CallManager.Value.GetPendingCallDuration();
        }

        /// <summary>
        /// The popup decision comes first, then the open chat window is refreshed, then the unread
        /// counters are redrawn on whatever page is active.
        /// </summary>
        public void IncomingMessageReceived(object sender, EventArgs args)
        {
            const string chatButtonId = SkypeChatWindowButtonType.ButtonTypeID;
            Page activePage = DisplayDocument.Display.ActivePage;
            ButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;

            PendingSkypeMessage = MessageManager.Value.GetPendingMessage();

            // This runs before the unread messages are deleted, so the popup's count of unread
            // messages still includes the new one.
            ShowIncomingMessagePopup(false);

            //If we already have an active conversation that matches, we want the new message to simply refresh the shown chat window.
            if (activePage.GetButtonCountByType(chatButtonId) != 0)
            {
                // The chat window is showing, so unread messages are cleared for a selected
                // contact who matches the message's receiver, then the window is redrawn to show
                // the new message.
                DeleteUnreadMsgsIfAlreadyHaveConversation();
                buttonHandler.UpdateButtonsByType(chatButtonId);
            }

            //We want to update the button types whatever happens, this is so the unread count and so forth is updated on our other pages.
            UpdateLayout(new List<string>
                         {
                             UnreadMessageButtonType.ButtonId,
                             RecentUnreadMessageButtonType.ButtonId,
                             RecentConversationLastDateButtonType.ButtonId,
                             TotalUnreadMessagesButtonType.ButtonTypeID
                         });
        }

        /// <summary>
        /// Redraws the chat window so the outgoing message appears while it is being sent; the
        /// window is refreshed only if that button is on the page.
        /// </summary>
        private void ChatMessageSending(object sender, System.EventArgs e)
        {
            const string chatButtonId = SkypeChatWindowButtonType.ButtonTypeID;
            Page activePage = DisplayDocument.Display.ActivePage;
            ButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;

            bool buttonsExists = UpdateButton(activePage, buttonHandler, chatButtonId);
            if (buttonsExists)
            {
                DisplayDocument.Application.Tools.Window.Refresh();
            }
        }

        /// <summary>
        /// Once a message is sent, only the recent list's last-date buttons are redrawn.
        /// </summary>
        private void ChatMessageSent(object sender, System.EventArgs e)
        {
            const string recentConversationsId = RecentConversationLastDateButtonType.ButtonId;
            Page activePage = DisplayDocument.Display.ActivePage;
            ButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;

            var buttonsExists = UpdateButton(activePage, buttonHandler, recentConversationsId);
            if (buttonsExists)
            {
                DisplayDocument.Application.Tools.Window.Refresh();
            }
        }

        /// <summary>
        /// The target comes from GetContactSkypeName. With no selection in either list the name is
        /// empty and nothing is sent.
        /// </summary>
        public void SendMessage(string message)
        {
            string contactSkypeName = GetContactSkypeName();

            if (string.IsNullOrEmpty(contactSkypeName))
            {
                return;
            }

            MessageManager.Value.SendMessageToOneContact(contactSkypeName, message);
        }

        /// <summary>
        /// Uses the same contact-then-recent selection rule as SendMessage and does nothing when no
        /// name results.
        /// </summary>
        public void ClearHistoryForSelectedContact()
        {
            string contactSkypeName = GetContactSkypeName();

            if (string.IsNullOrEmpty(contactSkypeName))
            {
                return;
            }

            MessageManager.Value.ClearHistory(contactSkypeName);
        }

        public void ClearHistoryForAllContacts()
        {
            MessageManager.Value.ClearHistoryForAllContacts();
        }

        /// <summary>
        /// Searches for contacts according to supplied parameters.
        /// </summary>
        /// <param name="email">Contact's email address.</param>
        /// <param name="phone">contact's phone number.</param>
        /// <param name="skypename">Contact's skype name.</param>
        /// <param name="fullname">Contact's full name.</param>
        /// <remarks>String.Empty parameter value means that value is unspecified, for example, search only by phone number.
        /// </remarks>
        public void SearchContacts(string email, string phone, string skypename, string fullname)
        {
            // The found list is cleared and redrawn before the new search starts, so old results
            // disappear; the scroll total read here is the count after clearing. SearchFinished
            // later sets the real count and the Finished status.
            ContactManager.Value.ClearFoundContacts();
            SearchListScroll.TotalItemsCount = ContactManager.Value.GetFoundContactsCount();
            UpdateLayout(_searchRelatedButtons);

            ContactManager.Value.SearchContacts(email, phone, skypename, fullname);
            _searchStatus = SearchStatus.InProgress;

        }

        public void SearchFinished(object sender, EventArgs e)
        {
            //Refresh ScrollStatus numbers
            SearchListScroll.TotalItemsCount = ContactManager.Value.GetFoundContactsCount();

            _searchStatus = SearchStatus.Finished;

            UpdateLayout(_searchRelatedButtons);
        }

        /// <summary>
        /// Acts on SelectedFoundIndex in the search results; a null result for that index sends
        /// nothing.
        /// </summary>
        public void SendAuthRequest(string message)
        {
            IContact contact = ContactManager.Value.GetFoundContact(SelectedFoundIndex);

            if (contact == null)
            {
                return;
            }

            ContactManager.Value.SendAuthRequest(contact.SkypeName, message);
        }

        /// <summary>
        /// Blocks selected contact.
        /// </summary>
        public void BlockSelectedContact()
        {
            // The index is not -1 past this guard, so GetContactSkypeName reads the contact list
            // and never falls back to the recent list.
            if (SelectedContactIndex == -1)
            {
                return;
            }

            var skypeName = GetContactSkypeName();

            ContactManager.Value.BlockContact(skypeName);
        }

        /// <summary>
        /// Unblocks selected contact.
        /// </summary>
        public void UnblockSelectedContact()
        {
            if (SelectedContactIndex == -1)
            {
                return;
            }

            var skypeName = GetContactSkypeName();

            ContactManager.Value.UnblockContact(skypeName);
        }

        /// <summary>
        /// Removes selected contact.
        /// </summary>
        public void RemoveSelectedContact()
        {
            if (SelectedContactIndex == -1)
            {
                return;
            }

            var skypeName = GetContactSkypeName();

            // The contact is removed by Skype name, so the index values into the contact list can
            // shift afterwards.
            ContactManager.Value.RemoveContact(skypeName);

            // Setting -1 through the setter reruns the recent-side sync with an empty name. The
            // next call then derives the contact index again from the recent selection's name
            // before the contact buttons are redrawn.
            SelectedContactIndex = -1;
            SynchronizeSelectedContactWithRecentIndex();


            UpdateLayout(_contactRelatedButtons);
        }

        /// <summary>
        /// Authorization getters read the request list by index; a null entry gives an empty
        /// string.
        /// </summary>
        public string GetAuthContactName(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetAuthRequest(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.FullName;
        }

        public string GetAuthContactPicturePath(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetAuthRequest(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.Picture;
        }

        /// <summary>
        /// Read from the contact manager on each call rather than from AuthListScroll.
        /// </summary>
        public int TotalAuthRequestsCount()
        {
            return ContactManager.Value.GetAuthRequestsCount();
        }

        /// <summary>
        /// Accepts current authorization request.
        /// </summary>
        public void AcceptCurrentAuthRequest()
        {
            // The engine is given the request's index, not a name. After AuthorizationListUpdated
            // the index is -1, so a changed list leaves nothing to accept until a new selection is
            // made.
            if (SelectedAuthIndex <= -1)
            {
                return;
            }

            ContactManager.Value.AcceptAuthRequest(SelectedAuthIndex);
        }

        /// <summary>
        /// Rejects current authorization request.
        /// </summary>
        public void RejectCurrentAuthRequest()
        {
            if (SelectedAuthIndex <= -1)
            {
                return;
            }

            ContactManager.Value.RejectAuthRequest(SelectedAuthIndex);
        }

        /// <summary>
        /// Blocks current authorization request.
        /// </summary>
        public void BlockCurrentAuthRequest()
        {
            if (SelectedAuthIndex == -1)
            {
                return;
            }
            ContactManager.Value.BlockAuthRequest(SelectedAuthIndex);
        }

        public string GetAuthorizationMessage(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetAuthRequest(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.StatusMessage;
        }

        /// <summary>
        /// Place the call to the selected contact.
        /// </summary>
        public void PlaceCall()
        {
            // The output device is applied before the name is checked, and the outgoing-call
            // metric is logged whether or not a call is placed; only a non-empty name reaches
            // PlaceCall.
            string skypeName = GetContactSkypeName();

            SetOutputDevice();

            if (skypeName.Length > 0)
            {
                CallManager.Value.PlaceCall(skypeName);
            }

            MetricsManager.LogOutgoingCall();
        }

        /// <summary>
        /// Clears both popup flags, so the discontinued popup can be required and shown again for
        /// this login.
        /// </summary>
        public void OnUserLogIn()
        {
            _isSkypeKitDiscontinuedPopupRequired = false;
            _isSkypeKitDiscontinuedPopupShown = false;
        }

        /// <summary>
        /// Returns a Skype name for the currently selected contact.
        /// </summary>
        private string GetSelectedContactSkypeName()
        {
            // A negative index or a missing contact gives an empty string.
            if (SelectedContactIndex > -1)
            {
                IContact contact = ContactManager.Value.GetContact(SelectedContactIndex);

                if (contact == null)
                {
                    return string.Empty;
                }

                return contact.SkypeName;
            }

            return string.Empty;
        }

        /// <summary>
        /// With no name selected, a fixed string is returned instead of asking the message manager
        /// for a history path.
        /// </summary>
        public string GetCurrentHtmlHistoryFilePath()
        {
            var skypeName = GetContactSkypeName();

            if (skypeName == string.Empty)
            {
                return "auto:blank";
            }

            return MessageManager.Value.GetMessageHistoryFilePath(skypeName);
        }

        /// <summary>
        /// The single rule for choosing the conversation partner: the contact selection wins, and
        /// -1 falls back to the recent list. Example: contact index -1 and recent index 2 give the
        /// Skype name of recent contact 2; both at -1 give an empty string.
        /// </summary>
        private string GetContactSkypeName()
        {
            string skypeName;

            if (SelectedContactIndex != -1)
            {
                skypeName = GetSelectedContactSkypeName();
            }
            else
            {
                skypeName = GetSelectedRecentContactSkypeName();
            }

            return skypeName;
        }


        /// <summary>
        /// The selected-contact display getters follow the same rule: the contact list when its
        /// index is not -1, otherwise the recent list.
        /// </summary>
        public string GetSelectedContactPicturePath()
        {
            if (SelectedContactIndex != -1)
            {
                return GetContactPicturePath(SelectedContactIndex);
            }
            return GetRecentContactPicturePath(SelectedRecentIndex);
        }

        public string GetSelectedContactName()
        {
            if (SelectedContactIndex != -1)
            {
                return GetContactName(SelectedContactIndex);
            }
            return GetRecentContactName(SelectedRecentIndex);
        }

        public string GetSelectedContactOnlineStatus()
        {
            if (SelectedContactIndex != -1)
            {
                return GetContactStatus(SelectedContactIndex);
            }
            return GetRecentContactOnlineStatus(SelectedRecentIndex);
        }

        public string GetSelectedContactStatusMessage()
        {
            if (SelectedContactIndex != -1)
            {
                return GetContactStatusMessage(SelectedContactIndex);
            }
            return GetRecentContactStatusMessage(SelectedRecentIndex);
        }

        /// <summary>
        /// Returns 0 for an unknown index. Counts are kept by Skype name, so a person gives the
        /// same count from the contact list and from the recent list.
        /// </summary>
        public int UnreadMessageCount(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetContact(contactIndex);
            if (contact == null)
            {
                return 0;
            }

            return MessageManager.Value.GetUnreadMessageCount(contact.SkypeName);
        }

        public int UnreadRecentMessageCount(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetRecentContact(contactIndex);

            if (contact == null)
            {
                return 0;
            }

            return MessageManager.Value.GetUnreadMessageCount(contact.SkypeName);
        }

        public int TotalUnreadMessagesCount()
        {
            return MessageManager.Value.GetTotalUnreadMessagesCount();
        }

        /// <summary>
        /// Deletes unread messages of selected (non recent) contact.
        /// </summary>
        public void DeleteSelectedUnreadMessages()
        {
            // A null contact, for example with SelectedContactIndex at -1, deletes nothing.
            IContact contact = ContactManager.Value.GetContact(SelectedContactIndex);
            if (contact != null)
            {
                MessageManager.Value.DeleteUnreadMessages(contact.SkypeName);
            }
        }

        /// <summary>
        /// Deletes unread messages of selected recent contact
        /// </summary>
        public void DeleteSelectedUnreadRecentMessages()
        {
            IContact contact = ContactManager.Value.GetRecentContact(SelectedRecentIndex);
            if (contact != null)
            {
                MessageManager.Value.DeleteUnreadMessages(contact.SkypeName);
            }
        }

        public string GetRecentContactName(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetRecentContact(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.FullName;
        }

        public string GetRecentContactPicturePath(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetRecentContact(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.Picture;
        }

        public string GetRecentContactOnlineStatus(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetRecentContact(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.OnlineStatus.GetDescription();
        }

        public string GetRecentContactStatusMessage(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetRecentContact(contactIndex);

            if (contact == null)
            {
                return string.Empty;
            }

            return contact.StatusMessage;
        }

        public string GetRecentConversationLastDate(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetRecentContact(contactIndex);

            if (contact == null)
            {
                return String.Empty;
            }

            return MessageManager.Value.GetRecentConversationLastDate(contact.SkypeName);
        }

        /// <summary>
        /// Missed calls are counted by Skype name, so this matches ContactMissedCallsCount for the
        /// same person.
        /// </summary>
        public int RecentMissedCallsCount(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetRecentContact(contactIndex);

            if (contact == null)
            {
                return 0;
            }

            return CallManager.Value.GetMissedCallCount(contact.SkypeName);
        }

        public void DeleteSelectedRecentMissedCall()
        {
            IContact contact = ContactManager.Value.GetRecentContact(SelectedRecentIndex);

            if (contact != null)
            {
                CallManager.Value.DeleteMissedCalls(contact.SkypeName);
            }
        }

        public int ContactMissedCallsCount(int contactIndex)
        {
            IContact contact = ContactManager.Value.GetContact(contactIndex);

            if (contact == null)
            {
                return 0;
            }

            return CallManager.Value.GetMissedCallCount(contact.SkypeName);
        }

        public void DeleteSelectedMissedCall()
        {
            IContact contact = ContactManager.Value.GetContact(SelectedContactIndex);

            if (contact != null)
            {
                CallManager.Value.DeleteMissedCalls(contact.SkypeName);
            }
        }

        public int TotalMissedCallsCount()
        {
            return CallManager.Value.GetTotalMissedCallsCount();
        }

        /// <summary>
        /// Totals are set at Init and by the update handlers. Init replaces these objects, and
        /// CleanDocument only zeroes their totals.
        /// </summary>
        public Scroll ContactListScroll { get; set; }
        public Scroll RecentListScroll { get; set; }
        public Scroll SearchListScroll { get; set; }
        public Scroll AuthListScroll { get; set; }
        public Scroll ParticipantListScroll { get; set; }
        public VisualStyle ContactListButtonStyle { get; set; }

        public void SetHistoryPeriod(int period)
        {
            var skypeName = GetContactSkypeName();

            MessageManager.Value.SetHistoryPeriod(skypeName, period);
            UpdateLayout(new List<string> {SkypeChatWindowButtonType.ButtonTypeID, ShowHistoryPeriodButtonType.ButtonTypeID});
        }

        public int GetHistoryPeriod()
        {
            var skypeName = GetContactSkypeName();

            return MessageManager.Value.GetHistoryPeriod(skypeName);
        }

        /// <summary>
        /// Based on new selected contact index sets new values to selectedRecentIndex and selectedFoundIndex
        /// if the new selected contact is already in recent list or in search list correspondingly.
        /// </summary>
        /// <remarks>
        /// Skype client side has two separate lists for found (search list) and recent contacts which is a little unhandy because we want
        /// to have one common list of users. Therefore one list is used while another is hidden.
        /// The problem appears when selected contact has changed. We have two indices incorresponding to the list with visible contact list
        /// and one which corresponds to the list is hidden. So method is provided to update the index of the hidden list by the contact name
        /// that list contains.
        /// 
        /// There is a similar problem with contact list. contact list is used to show also recent contacts. This is done in SelectedContactIndex setter.
        /// </remarks>
        public int SelectedContactIndex
        {
            get { return _selectedContactIndex; }
            set
            {
                // The field is written before the sync runs, because the sync reads
                // SelectedContactIndex to find the new contact's name and then that name's recent
                // index.
                _selectedContactIndex = value;
                SynchronizeRecentWithSelectedContactIndex();
            }
        }

        /// <summary>
        /// Mirrors SelectedContactIndex: setting it finds the recent contact's name and moves the
        /// contact selection to the same person, or to whatever index the lookup gives for a
        /// missing name.
        /// </summary>
        public int SelectedRecentIndex
        {
            get { return _selectedRecentIndex; }
            set
            {
                _selectedRecentIndex = value;
                SynchronizeSelectedContactWithRecentIndex();
            }
        }

        /// <summary>
        /// Read by SendAuthRequest; nothing in this class checks its range.
        /// </summary>
        public int SelectedFoundIndex { get; set; }

        public int SelectedAuthIndex { get; set; }

        /// <summary>
        /// Keys are contact-list indices and values are Skype names. Init replaces it with an empty
        /// dictionary, and it is null before the first sign-in.
        /// </summary>
        public Dictionary<int, string> SelectedParticipants { get; set; }

        /// <summary>
        /// An empty stored name leaves both indices as they are. Otherwise both are looked up by
        /// that name and written straight to the fields, skipping the setters.
        /// </summary>
        public void UpdateSelectedRecentContactIndex()
        {
            if (_selectedRecentContactName == string.Empty)
            {
                return;
            }
            _selectedRecentIndex = GetRecentIndexByContactName(_selectedRecentContactName);
            _selectedContactIndex = GetContactIndexByContactName(_selectedRecentContactName);
        }

        /// <summary>
        /// Toggling the same index twice adds and then removes it. A contact not found for the
        /// index is not added.
        /// </summary>
        public void ToggleParticipant(int participantIndex)
        {
            if (SelectedParticipants.ContainsKey(participantIndex))
            {
                // Remove participant from new conversation
                SelectedParticipants.Remove(participantIndex);
            }
            else
            {
                // Add participant to new conversation
                IContact contact = ContactManager.Value.GetContact(participantIndex);

                if (contact != null)
                {
                    SelectedParticipants.Add(participantIndex, contact.SkypeName);
                }
            }
        }

        /// <summary>
        /// Returns early before Init has created the dictionary.
        /// </summary>
        public void AddParticipantsToCurrentConversation()
        {
            if (SelectedParticipants == null)
            {
                return;
            }

            var conversationUsersSkypeName = GetContactSkypeName();
            
            // The engine returns a name for the new multi-chat built from the current partner and
            // the selected participants' names. It is stored as the recent selection so the next
            // call can select that conversation.
            _selectedRecentContactName = ContactManager.Value.CreateMultiChatWith(conversationUsersSkypeName, SelectedParticipants.Select(p => p.Value).ToList());
            
            UpdateSelectedRecentContactIndex();
            
            UpdateWholeLayout();
        }

        public void RequireSkypeKitDiscontinuedPopup()
        {
            _isSkypeKitDiscontinuedPopupRequired = true;
        }

        public void ShowSkypeKitDiscontinuedPopupIfNeeded()
        {
            if (!_isSkypeKitDiscontinuedPopupRequired)
            {
                return;
            }

            if (_isSkypeKitDiscontinuedPopupShown)
            {
                return;
            }

            // Marked as shown before the setting is checked, so when the setting disables the
            // popup it is still not checked again until OnUserLogIn resets the flags.
            _isSkypeKitDiscontinuedPopupShown = true;

            if (SkypePluginSettings.Default.EnableSkypeKitDiscontinuedPopup == false)
            {
                return;
            }

            DisplayDocument.Application.Tools.NavigationHandler.OpenGlobalPopup(SkypeKitDiscontinuedPopupName, true);
        }

        public bool IsCorrectWindowsVersion()
        {
            return false;
        }

        /// <summary>
        /// The total is updated and the selection is found again by name before the recent buttons
        /// are redrawn, so they draw the same person at the new position.
        /// </summary>
        private void RecentListUpdated(object sender, EventArgs e)
        {
            RecentListScroll.TotalItemsCount = ContactManager.Value.RecentContactsCount;
            UpdateSelectedRecentContactIndex();

            UpdateLayout(_recentRelatedButtons);
        }

        /// <summary>
        /// Each step reads what the previous one set: the contact name comes from the new contact
        /// index, that name gives the recent index, and that index gives the recent name.
        /// </summary>
        private void SynchronizeRecentWithSelectedContactIndex()
        {
            _selectedContactName = GetSelectedContactSkypeName();
            _selectedRecentIndex = GetRecentIndexByContactName(_selectedContactName);
            _selectedRecentContactName = GetSelectedRecentContactSkypeName();
        }

        /// <summary>
        /// The reverse chain: recent name from the recent index, contact index from that name, then
        /// the contact name from that index.
        /// </summary>
        private void SynchronizeSelectedContactWithRecentIndex()
        {
            _selectedRecentContactName = GetSelectedRecentContactSkypeName();
            _selectedContactIndex = GetContactIndexByContactName(_selectedRecentContactName);
            _selectedContactName = GetSelectedContactSkypeName();
        }

        /// <summary>
        /// Raises the public LoginStateChanged event through EventHelper.Fire, with this document
        /// as sender.
        /// </summary>
        private void FireLoginChangedEvent(LoginStateEnum state, string message)
        {
            var args = new LoginStateEventArgs(state, message);

            EventHelper.Fire(LoginStateChanged, this, args);
        }

        /// <summary>
        /// Deletes unread messages of selected contact if he/she is the party we are currently chatting.
        /// </summary>
        private void DeleteUnreadMsgsIfAlreadyHaveConversation()
        {
            // Both selections are compared with the message's receiver separately. If the same
            // person is selected in both lists, both deletes run for that name.
            if (GetSelectedContactSkypeName() == PendingSkypeMessage.Receiver)
            {
                DeleteSelectedUnreadMessages();
            }

            if (GetSelectedRecentContactSkypeName() == PendingSkypeMessage.Receiver)
            {
                DeleteSelectedUnreadRecentMessages();
            }
        }

        /// <summary>
        /// Deletes missed calls of selected contact if he/she is the party we are currently chatting.
        /// </summary>
        private void DeleteMissedCallsIfAlreadyHaveConversation()
        {
            // Acts only when a chat window is showing and the call was missed, then clears missed
            // calls for whichever selection matches the call partner's name.
            if ((DisplayDocument.Display.ActivePage.GetButtonCountByType(SkypeChatWindowButtonType.ButtonTypeID) > 0) && (PendingSkypeCall.Status == CallStatus.MissedByIncoming))
            {
                if (GetSelectedContactSkypeName() == PendingSkypeCall.PartnerSkypeName)
                {
                    DeleteSelectedMissedCall();
                }

                if (GetSelectedRecentContactSkypeName() == PendingSkypeCall.PartnerSkypeName)
                {
                    DeleteSelectedRecentMissedCall();
                }
            }
        }

        /// <summary>
        /// forced opens the popup regardless of chat window, age or unread count. Example without
        /// force: no chat window, a message 10 minutes old and 1 unread opens it; 2 unread or a
        /// 40-minute-old message does not.
        /// </summary>
        private void ShowIncomingMessagePopup(bool forced)
        {
            const string chatButtonId = SkypeChatWindowButtonType.ButtonTypeID;
            Page activePage = DisplayDocument.Display.ActivePage;
            var multipleNewMessages = MessageManager.Value.GetUnreadMessageCount(PendingSkypeMessage.Receiver) > 1;
            var messageIsTooOld = DateTime.Now - PendingSkypeMessage.Timestamp > TimeSpan.FromMinutes(NewMessageMaxAge);
            var popupIsOpen = DisplayDocument.Application.Tools.NavigationHandler.IsGlobalPopupOpen(_incomingMessagePopUpId);

            //Logic of showing popup is as follows: We don't want to summon the window if..
            //we're actually chatting with the other party already, when we're in the middle of a multi-message transaction, or the message is old.
            var showPopUp = activePage.GetButtonCountByType(chatButtonId) == 0 && !messageIsTooOld && !multipleNewMessages;
            var showingAPopup = false;

            if (forced || showPopUp)
            {
                // A new popup opens only if none was ever opened or the last one has closed. When
                // one is already open it is left as it is, showingAPopup stays false and the
                // buttons below are redrawn.
                if (_incomingMessagePopUpId == -1 || popupIsOpen == false)
                {
                    _incomingMessagePopUpId = DisplayDocument.Application.Tools.NavigationHandler.OpenGlobalPopup("SkypePendingMessagePopup.cdd", true);
                    showingAPopup = true;
                    DisplayDocument.Application.Tools.Window.Refresh();
                }
            }

            //If we're not showing a popup, we should update some buttons so the message can be reached.
            if (!showingAPopup)
            {
                // Each literal type ID is redrawn only if it is on the active page. The results of
                // UpdateButton are not used, so no window refresh happens here.
                var buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;

                UpdateButton(activePage, buttonHandler, "{F52036A4-B463-49D7-9A72-4A85D0EB4EC9}");
                UpdateButton(activePage, buttonHandler, "{BD34AA20-DB4D-436F-B7A3-49C75A931BDF}");
                UpdateButton(activePage, buttonHandler, "{2B9AC1AF-11B9-48D6-847E-13B5DC0368A1}");
                UpdateButton(activePage, buttonHandler, "{8AFAA9E5-8730-4EEA-8E3E-89483F4C17CF}");
            }
        }

        /// <summary>
        /// The selection is reset to -1 because after the list changes the old index may no longer
        /// name the same request.
        /// </summary>
        private void AuthorizationListUpdated(object sender, EventArgs e)
        {
            AuthListScroll.TotalItemsCount = ContactManager.Value.GetAuthRequestsCount();
            SelectedAuthIndex = -1;

            UpdateLayout(_authRelatedButtons);
        }

        /// <summary>
        /// A topic change only redraws the selected-contact status message buttons.
        /// </summary>
        private void RecentTopicUpdated(object sender, EventArgs e)
        {
            //We must update recent contact whether it is contact name list, current conversation name or whatever.
            UpdateLayout(new List<string>
                         {
                             SelectedContactStatusMessageButtonType.ButtonTypeID
                         });
        }

        /// <summary>
        /// Example: while a search runs, _searchStatus is InProgress (1), so the SearchInProgress
        /// resource text is returned.
        /// </summary>
        public string GetSearchStatus()
        {
            return _searchStatuses[(int)_searchStatus];
        }

        //Internal

        private void UpdateWholeLayout()
        {
            // Covers the contact, recent, authorization and user sets; search buttons are not
            // included.
            UpdateLayout(_contactRelatedButtons);
            UpdateLayout(_recentRelatedButtons);
            UpdateLayout(_authRelatedButtons);
            UpdateLayout(_userRelatedButtons);
        }

        /// <summary>
        /// Reads the engine's current state rather than anything in the event arguments. Internal
        /// setup or cleanup finishes before listeners are told, so they see the document already
        /// initialized or cleared.
        /// </summary>
        private void OnLoginStateChanged(object sender, EventArgs args)
        {
            LoginStateEnum state = LoginManager.Value.LoginState;

            if (state == LoginStateEnum.SignedIn)
            {
                OnLoggedIn();
            }

            if (state == LoginStateEnum.SignedOut)
            {
                OnLoggedOut();
            }

            FireLoginChangedEvent(state, String.Empty);

            UpdateLoginStateLayout();
        }

        private void UpdateLoginStateLayout()
        {
            UpdateLayout(new List<string>
                         {
                             CurrentOnlineStatusButtonType.ButtonId,
                             SkypeChatWindowButtonType.ButtonTypeID,
                             TotalMissedCallButtonType.ButtonTypeID
                         });
        }

        /// <summary>
        /// The |= operator is not short-circuit, so every ID in the list is passed to UpdateButton
        /// even after one returns true. The window is refreshed once, and only if at least one type
        /// was present.
        /// </summary>
        private void UpdateLayout(List<string> buttonsToUpdate)
        {
            Page activePage = DisplayDocument.Display.ActivePage;
            var buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            var buttonsListWasUpdated = false;

            buttonsToUpdate.ForEach(delegate (string b)
                                        {
                                            buttonsListWasUpdated |= UpdateButton(activePage, buttonHandler, b);
                                        });

            if (buttonsListWasUpdated)
            {
                DisplayDocument.Application.Tools.Window.Refresh();
            }
        }

        /// <summary>
        /// Both values must be non-empty for the account to count as configured; for example a user
        /// name with an empty password gives false.
        /// </summary>
        internal void OnCredentialsChanged(string userName, string password)
        { 
            if (!String.IsNullOrEmpty(userName) && !String.IsNullOrEmpty(password))
            {
                AccountIsConfigured = true;
            }
            else
            {
                AccountIsConfigured = false;
            }
        }

        private bool LoginAllowed()
        {
            return false;
        }

        /// <summary>
        /// Only changes to the call-sound device matter here. The new device is always stored, but
        /// it is applied at once only while _skypeStarted is true; otherwise Init,
        /// AnswerPendingCall or PlaceCall applies it later.
        /// </summary>
        void Instance_OnOutputDeviceSettingChanged(object sender, SelectedOutputDeviceChangedEventArgs args)
        {
            if (args.ChangedSoundType != SoundType.CallsSound)
            {
                return;
            }

            // A new OutputDevice is built from the event's values, so filling in DeviceName later
            // in SetOutputDevice changes this copy rather than the object in the event.
            _pendingOutputDeviceSetting = new OutputDevice(args.SelectedDevice.SystemDeviceId, args.SelectedDevice.DeviceName, 
                                                                args.SelectedDevice.Balance, args.SelectedDevice.Type);
            
            if(_skypeStarted)
                SetOutputDevice();
        }

        /// <summary>
        /// Does nothing until a device has been stored. An empty DeviceName is resolved from
        /// SystemDeviceId and written back into the stored setting, so later calls pass the
        /// resolved name to the engine without looking it up again.
        /// </summary>
        private void SetOutputDevice()
        {
            if (_pendingOutputDeviceSetting == null)
            {
                return;
            }
            
            //We might not have name of audio output device but only its id(CallOut device may be offline (not turned on)).
            if (_pendingOutputDeviceSetting.DeviceName == string.Empty)
            {
                _pendingOutputDeviceSetting.DeviceName = AudioHandlerSingleton.Instance.GetOutputDeviceName(_pendingOutputDeviceSetting.SystemDeviceId);
            }
            
            LoginManager.Value.SetAudioOutput(_pendingOutputDeviceSetting.DeviceName);
        }

        /// <summary>
        /// Message type used only for the missed-call popup; IsCallMessage is not assigned there
        /// and keeps its default false.
        /// </summary>
        private class NMessage : ISkypeMessage
        {
            public string Body { get; set; }
            public IContact Sender { get; set; }
            public DateTime Timestamp { get; set; }
            public string Receiver { get; set; }
            public bool IsCallMessage { get; set; }
        }

        /// <summary>
        /// The order of these values is the index into _searchStatuses, so adding or moving a value
        /// also means changing that list.
        /// </summary>
        public enum SearchStatus
        {
            Ready,
            InProgress,
            Finished
        }
    }
}
