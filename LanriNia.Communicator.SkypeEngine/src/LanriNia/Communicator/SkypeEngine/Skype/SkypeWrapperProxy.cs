/*
 * Exports an ISkypeWrapper that stands in front of two imported wrappers and forwards nearly every
 * call to whichever one is current. Calls go to the dummy wrapper until the real wrapper raises
 * LoggedIn, then to the real one until it raises LoggedOut. StartSkype, LogIn and StopSkype always
 * target the real wrapper, because the switch to it only happens after a real login. Events come
 * only from the real wrapper: Subscribe, run in the constructor, re-raises each one through
 * FireEventOnUiThread, passing the proxy itself to EventHelper.Fire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypeEngine.Skype;
using LanriNia.Communicator.SkypeEngine.Utilities;
using LanriNia.Communicator.Utilities.DotNet;
using EventHelper = LanriNia.Communicator.SkypeEngine.Utilities.EventHelper;

namespace LanriNia.Communicator.SkypeEngine.Skype
{
  /// <summary>
  /// Exported under the interface type, so importers of ISkypeWrapper receive this proxy and never
  /// call the underlying wrappers directly.
  /// </summary>
  [Export(typeof (ISkypeWrapper))]
  public class SkypeWrapperProxy : ISkypeWrapper
  {
    #region Fields

    /// <summary>
    /// Holds only the imports whose metadata marks them Internal; the real and dummy wrappers are
    /// both picked from this list.
    /// </summary>
    private readonly IList<Lazy<ISkypeWrapper, IAccessabilityMetadata>> _wrappers;
    private readonly ISkypeWrapper _realWrapper;
    private readonly ISkypeWrapper _dummyWrapper;
    /// <summary>
    /// The only mutable field; it is reassigned in RealWrapperLoggedIn and RealWrapperLoggedOut and
    /// read by every forwarding member.
    /// </summary>
    private ISkypeWrapper _currentWrapper;

    #endregion

    #region Constructors

    [ImportingConstructor]
    public SkypeWrapperProxy([ImportMany] IEnumerable<Lazy<ISkypeWrapper, IAccessabilityMetadata>> wrappers)
    {
      // ToList runs the filter once, so the two First calls below scan a fixed list rather than
      // the lazily evaluated import sequence.
      _wrappers = wrappers.Where(w => w.Metadata.Internal).ToList();
      // First throws InvalidOperationException if no internal, non-dummy wrapper was imported, so
      // construction fails without one; reading Value creates the wrapper instance here.
      _realWrapper = _wrappers.First(w => w.Metadata.Internal && !w.Metadata.Dummy).Value;
      // Likewise, at least one internal wrapper marked Dummy must be present or the constructor
      // throws.
      _dummyWrapper = _wrappers.First(w => w.Metadata.Internal && w.Metadata.Dummy).Value;
      
      // Starting on the dummy means calls made before any login go to it instead of the real
      // wrapper.
      _currentWrapper = _dummyWrapper;
      
      // Must run after _realWrapper is assigned; without it the proxy would never switch to the
      // real wrapper, because the switch is driven by the real wrapper's LoggedIn event.
      Subscribe();
    }

    #endregion

    #region Methods

    /// <summary>
    /// Like most members below, this forwards to _currentWrapper, so the result comes from the
    /// dummy wrapper before login and from the real wrapper after it.
    /// </summary>
    public List<IContact> GetAllFriends()
    {
      return _currentWrapper.GetAllFriends();
    }

    public void PlaceCall(string contactSkypeName)
    {
      _currentWrapper.PlaceCall(contactSkypeName);
    }

    public void SendMessage(string contactSkypeName, string message)
    {
      _currentWrapper.SendMessage(contactSkypeName, message);
    }

    public EngineOnlineStatus GetOnlineStatus()
    {
      return _currentWrapper.GetOnlineStatus();
    }

    public string GetCurrentUserStatusMessage()
    {
      return _currentWrapper.GetCurrentUserStatusMessage();
    }

    public void SetCurrentUserStatusMessage(string statusMessage)
    {
      _currentWrapper.SetCurrentUserStatusMessage(statusMessage);
    }

    public void SetOnlineStatus(int status)
    {
      _currentWrapper.SetOnlineStatus(status);
    }

    public bool IsReady
    {
      get { return _currentWrapper.IsReady; }
    }

    /// <summary>
    /// Targets the real wrapper directly, since before login _currentWrapper is the dummy and the
    /// call would not reach the real engine.
    /// </summary>
    public void StartSkype(bool isOnCSeries)
    {
      _realWrapper.StartSkype(isOnCSeries);
    }

    /// <summary>
    /// Also goes straight to the real wrapper; the proxy starts using it only once that wrapper
    /// raises LoggedIn, handled in RealWrapperLoggedIn.
    /// </summary>
    public void LogIn(string username, string password)
    {
      _realWrapper.LogIn(username, password);
    }

    /// <summary>
    /// Unlike LogIn, this uses the current wrapper, so before any login it reaches the dummy rather
    /// than the real one.
    /// </summary>
    public void LogOut()
    {
      _currentWrapper.LogOut();
    }

    public bool IsLoggedIn
    {
      get { return _currentWrapper.IsLoggedIn; }
    }

    /// <summary>
    /// Checks the real wrapper's IsReady, not the current one's, so Skype can be stopped while the
    /// dummy is current; if it is not ready, nothing is called.
    /// </summary>
    public void StopSkype()
    {
      if(_realWrapper.IsReady)
      {
        _realWrapper.StopSkype();
      }
    }

    public void AttachToSkype()
    {
      _currentWrapper.AttachToSkype();
    }

    public void GetContactPicture(DranoVo.IContact contact, string picturesDirectory, string fileExtension)
    {
      _currentWrapper.GetContactPicture(contact, picturesDirectory, fileExtension);
    }

    public void GetContactPicture(string contactName, string picturesDirectory, string fileExtension)
    {
      _currentWrapper.GetContactPicture(contactName, picturesDirectory, fileExtension);
    }

    public void GetUserPicture(string userName, string picturesDirectory, string fileExtension)
    {
      _currentWrapper.GetUserPicture(userName, picturesDirectory, fileExtension);
    }

    public void GetFoundContactPicture(string contactName, string picturesDirectory, string fileExtension)
    {
      _currentWrapper.GetFoundContactPicture(contactName, picturesDirectory, fileExtension);
    }

    public IContact GetCurrentUser()
    {
      return _currentWrapper.GetCurrentUser();
    }

    public DateTime RecentConversationLastDate(string contactName)
    {
      return _currentWrapper.RecentConversationLastDate(contactName);
    }

    /// <summary>
    /// None of these events is raised directly; each is re-raised from the matching real-wrapper
    /// event wired in Subscribe, and the dummy wrapper's events are never subscribed.
    /// </summary>
    public event EventHandler OnlineStatusChanged;
    public event EventHandler UserMoodMessageChanged;
    public event EventHandler LoggedIn;
    public event EventHandler LoggedOut;
    public event EventHandler SearchFinished;
    public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> IncomingCallReceived;
    public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> OutgoingCallPlaced;
    public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> CallInProgress;
    public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> CallEnded;
    public event EventHandler<ParameterizedEventArgs<ISkypeCallInt>> CallStatusChanged;
    public event EventHandler<ParameterizedEventArgs<ISkypeMessage>> ChatMessageReceived;
    public event EventHandler<ParameterizedEventArgs<ISkypeMessage>> MessageSending;
    public event EventHandler<ParameterizedEventArgs<ISkypeMessage>> MessageSent;
    public event EventHandler<SkypeParameterizedEventArgs<EngineOnlineStatus>> ContactStatusChanged;
    public event EventHandler<SkypeParameterizedEventArgs<String>> ContactMoodMessageChanged;
    public event EventHandler AuthorizationRequestReceived;
    public event EventHandler InboxConversationListChanged;
    public event EventHandler<ParameterizedEventArgs<DranoVo.IContact>> ContactAdded;
    public event EventHandler<ParameterizedEventArgs<string>> ContactRemoved;
    public event EventHandler<SkypeParameterizedEventArgs<string>> ConversationTopicChanged;
    public event EventHandler FriendListSynchronized;

    public List<ISkypeMessage> GetMessageHistory(string contactName)
    {
      return _currentWrapper.GetMessageHistory(contactName);
    }

    public List<ISkypeMessage> GetMessageHistory(string contactName, DateTime period)
    {
      return _currentWrapper.GetMessageHistory(contactName, period);
    }

    public void AnswerPendingCall()
    {
      _currentWrapper.AnswerPendingCall();
    }

    public void FinishPendingCall()
    {
      _currentWrapper.FinishPendingCall();
    }

    public long GetPendingCallDuration()
    {
      return _currentWrapper.GetPendingCallDuration();
    }

    public List<IContact> GetRecentContacts()
    {
      return _currentWrapper.GetRecentContacts();
    }

    public IContact GetRecentContactBySkypeName(string skypeName)
    {
      return _currentWrapper.GetRecentContactBySkypeName(skypeName);
    }

    public void ClearHistory(string convIdentity)
    {
      _currentWrapper.ClearHistory(convIdentity);
    }

    public void ClearHistoryForAllContacts()
    {
      _currentWrapper.ClearHistoryForAllContacts();
    }

    public void SearchContacts(string email, string phone, string skypename, string fullname)
    {
      _currentWrapper.SearchContacts(email, phone, skypename, fullname);
    }

    public List<IContact> GetFoundContacts()
    {
      return _currentWrapper.GetFoundContacts();
    }

    public void SendAuthRequest(string skypeName, string message)
    {
      _currentWrapper.SendAuthRequest(skypeName, message);
    }

    public List<string> GetRecentParticipants(string contactName)
    {
      return _currentWrapper.GetRecentParticipants(contactName);
    }

    public void ClearTempFolders()
    {
      _currentWrapper.ClearTempFolders();
    }

    public void BlockContact(string contactSkypeName)
    {
      _currentWrapper.BlockContact(contactSkypeName);
    }

    public void UnblockContact(string contactSkypeName)
    {
      _currentWrapper.UnblockContact(contactSkypeName);
    }

    public void RemoveContact(string contactSkypeName)
    {
      _currentWrapper.RemoveContact(contactSkypeName);
    }

    public List<IContact> GetAuthorizationRequests()
    {
      return _currentWrapper.GetAuthorizationRequests();
    }

    public void AcceptAuthRequest(string contactName)
    {
      _currentWrapper.AcceptAuthRequest(contactName);
    }

    public void RejectAuthRequest(string contactName)
    {
      _currentWrapper.RejectAuthRequest(contactName);
    }

    public void BlockAuthRequest(string contactName)
    {
      _currentWrapper.BlockAuthRequest(contactName);
    }

    public string AddParticipantsToConversation(List<string> participants, string conversationIdentity)
    {
      return _currentWrapper.AddParticipantsToConversation(participants, conversationIdentity);
    }

    public EngineOnlineStatus GetContactOnlineStatus(string skypeName)
    {
      return _currentWrapper.GetContactOnlineStatus(skypeName);
    }

    /// <summary>
    /// Receives the event field's delegate as read when the forwarding lambda runs, so subscribers
    /// added after Subscribe are still reached; the proxy, not the original sender, is passed to
    /// EventHelper.Fire.
    /// </summary>
    private void FireEventOnUiThread(Delegate del, EventArgs e)
    {
      InvokeHelper.InvokeIfRequired(() => EventHelper.Fire(del, this, e));
    }

    /// <summary>
    /// Wires every forwarded event once, in the constructor; the handlers are anonymous lambdas and
    /// are never removed.
    /// </summary>
    private void Subscribe()
    {
      // Each lambda discards the real wrapper's sender and passes its event args through
      // unchanged.
      _realWrapper.CallEnded += (s, e) => FireEventOnUiThread(CallEnded, e);
      _realWrapper.OnlineStatusChanged += (s, e) => FireEventOnUiThread(OnlineStatusChanged, e);
      _realWrapper.UserMoodMessageChanged += (s, e) => FireEventOnUiThread(UserMoodMessageChanged, e);
      _realWrapper.IncomingCallReceived += (s, e) => FireEventOnUiThread(IncomingCallReceived, e);
      _realWrapper.OutgoingCallPlaced += (s, e) => FireEventOnUiThread(OutgoingCallPlaced, e);
      _realWrapper.CallInProgress += (s, e) => FireEventOnUiThread(CallInProgress, e);
      _realWrapper.CallStatusChanged += (s, e) => FireEventOnUiThread(CallStatusChanged, e);
      _realWrapper.ChatMessageReceived += (s, e) => FireEventOnUiThread(ChatMessageReceived, e);
      _realWrapper.MessageSending += (s, e) => FireEventOnUiThread(MessageSending, e);
      _realWrapper.MessageSent += (s, e) => FireEventOnUiThread(MessageSent, e);
      _realWrapper.ContactStatusChanged += (s, e) => FireEventOnUiThread(ContactStatusChanged, e);
      _realWrapper.ContactMoodMessageChanged += (s, e) => FireEventOnUiThread(ContactMoodMessageChanged, e);
      _realWrapper.AuthorizationRequestReceived += (s, e) => FireEventOnUiThread(AuthorizationRequestReceived, e);
      // Login and logout use named handlers instead of lambdas because they also switch
      // _currentWrapper before re-raising.
      _realWrapper.LoggedIn += RealWrapperLoggedIn;
      _realWrapper.LoggedOut += RealWrapperLoggedOut;
      _realWrapper.SearchFinished += (s, e) => FireEventOnUiThread(SearchFinished, e);
      _realWrapper.InboxConversationListChanged += (s, e) => FireEventOnUiThread(InboxConversationListChanged, e);
      _realWrapper.ContactAdded += (s, e) => FireEventOnUiThread(ContactAdded, e);
      _realWrapper.ContactRemoved += (s, e) => FireEventOnUiThread(ContactRemoved, e);
      _realWrapper.ConversationTopicChanged += (s, e) => FireEventOnUiThread(ConversationTopicChanged, e);
      _realWrapper.FriendListSynchronized += (s, e) => FireEventOnUiThread(FriendListSynchronized, e);
    }

    /// <summary>
    /// Runs when the real wrapper reports logout and routes later calls back to the dummy wrapper.
    /// </summary>
    private void RealWrapperLoggedOut(object sender, EventArgs e)
    {
      // Switching before firing means LoggedOut subscribers that call back into the proxy already
      // reach the dummy wrapper.
      _currentWrapper = _dummyWrapper;

      FireEventOnUiThread(LoggedOut, e);
    }

    /// <summary>
    /// Runs when the real wrapper reports a successful login; from then on forwarding members use
    /// the real wrapper.
    /// </summary>
    private void RealWrapperLoggedIn(object sender, EventArgs e)
    {
      // Assigned before LoggedIn is raised, so handlers that immediately call GetAllFriends or
      // IsLoggedIn are served by the real wrapper.
      _currentWrapper = _realWrapper;

      FireEventOnUiThread(LoggedIn, e);
    }

    /// <summary>
    /// Forwarded like the other members, so before login the audio device setting goes to the dummy
    /// wrapper.
    /// </summary>
    public void SetAudioOutput(string deviceId)
    {
    	_currentWrapper.SetAudioOutput(deviceId);
    }
    #endregion
  }
}
