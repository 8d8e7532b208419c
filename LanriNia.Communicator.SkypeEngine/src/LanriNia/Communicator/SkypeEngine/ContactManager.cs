/*
 * Keeps in-memory lists of a Skype account's contacts, recent conversations, search results and
 * pending authorization requests, loading them through the injected wrapper and attaching picture
 * paths from the picture manager. The constructor subscribes to wrapper events, and the handlers
 * patch or reload these lists and then raise this class's own events so listeners know to re-read.
 * Callers reach entries by list index, so the order a list is kept in matters. The full contact
 * list must be loaded before the recent list, because recent display names are resolved against
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Collections;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypeEngine.Skype;
using LanriNia.Communicator.SkypeEngine.Utilities;

namespace LanriNia.Communicator.SkypeEngine
{
  /// <summary>
  /// Exposed through MEF as the IContactManager implementation, built by the importing constructor
  /// below.
  /// </summary>
  [Export(typeof(IContactManager))]
  public class ContactManager : IContactManager
  {
    #region members
    private readonly ISkypeWrapper _skypeWrapper;
    private readonly IPictureManager _pictureManager;

    /// <summary>
    /// These four lists are replaced with new instances by the load and reload methods, so a
    /// reference obtained earlier, for example through AllContacts, keeps pointing at the previous
    /// list.
    /// </summary>
    private List<IContact> _allContacts;
    private List<IContact> _recentContacts;
    private List<IContact> _foundContacts;
    private List<IContact> _authorizationRequests;

    /// <summary>
    /// Age after which a cached online status is fetched again from the wrapper when a contact is
    /// read by index.
    /// </summary>
    private static readonly TimeSpan TwoMinutes = new TimeSpan(0, 2, 0);
    #endregion

    #region events
    public event EventHandler ContactStateChanged;
    public event EventHandler RecentListUpdated;
    public event EventHandler SearchFinished;
    public event EventHandler AuthListUpdated;
    public event EventHandler AuthRequestReceived;
    public event EventHandler RecentTopicChanged;
    #endregion

    /// <summary>
    /// Throws if the wrapper is null or not ready, so an instance never exists without a usable
    /// wrapper; all event subscriptions are made here and never removed in this class.
    /// </summary>
    [ImportingConstructor]
    public ContactManager(ISkypeWrapper skypeWrapper, IPictureManager pictureManager)
    {
      if (skypeWrapper == null || !skypeWrapper.IsReady)
      {
        throw new Utilities.SkypeWrapperNotInitializedException("You have to init skype before working");
      }

      _skypeWrapper = skypeWrapper;
      _pictureManager = pictureManager;

      _allContacts = new List<IContact>();
      _recentContacts = new List<IContact>();
      _foundContacts = new List<IContact>();
      _authorizationRequests = new List<IContact>();

      _skypeWrapper.ContactStatusChanged += ContactOnlineStatusChanged;
      _skypeWrapper.ContactMoodMessageChanged += ContactStatusMessageChanged;
      _skypeWrapper.ChatMessageReceived += MessageReceived;
      _skypeWrapper.MessageSending += MessageSending;
      _skypeWrapper.OutgoingCallPlaced += OutgoingCallPlaced;
      _skypeWrapper.IncomingCallReceived += IncomingCallReceived;
      _skypeWrapper.SearchFinished += SearchFinishedHandler;
      _skypeWrapper.LoggedIn += UserLoggedIn;
      _skypeWrapper.AuthorizationRequestReceived += NewAuthRequestHandler;
      _skypeWrapper.InboxConversationListChanged += ConversationListUpdatedHandler;
      _skypeWrapper.ContactAdded += ContactAddedHandler;
      _skypeWrapper.ContactRemoved += ContactRemovedHandler;
      _skypeWrapper.ConversationTopicChanged += ConversationTopicChangedHandler;
      _skypeWrapper.FriendListSynchronized += FriendListSyncHandler;
    }

    #region public methods

    /// <summary>
    /// Full contacts are loaded first because GetAllRecentContacts rewrites recent display names by
    /// looking them up in _allContacts.
    /// </summary>
    public void FillContactList()
    {
      _allContacts = GetAllContacts();
      _recentContacts = GetAllRecentContacts();
      _authorizationRequests = GetAllAuthRequests();
    }

    public List<IContact> AllContacts
    {
      get { return _allContacts; }
    }

    public int RecentContactsCount
    {
      get { return _recentContacts.Count; }
    }

    /// <summary>
    /// Returns null for an out-of-range index; on success the contact's online status may be
    /// refreshed first.
    /// </summary>
    public IContact GetContact(int contactIndex)
    {
      if (CanGetContact(contactIndex, _allContacts))
      {
        var contact = _allContacts[contactIndex];
        UpdateContactStatus(contact);
        return contact;
      }
      
      return null;
    }

    /// <summary>
    /// Refreshes only when the cached value is stale: with LastUpdated at 10:00, a read at 10:03
    /// queries the wrapper and stamps the time, while a read at 10:01 returns the cached status.
    /// </summary>
    private void UpdateContactStatus(IContact contact)
    {
      if (DateTime.Now - contact.LastUpdated > TwoMinutes)
      {
        contact.OnlineStatus = _skypeWrapper.GetContactOnlineStatus(contact.SkypeName);
        contact.LastUpdated = DateTime.Now;
      }
    }

    public IContact GetFoundContact(int contactIndex)
    {
      return CanGetContact(contactIndex, _foundContacts) ? _foundContacts[contactIndex] : null;
    }

    /// <summary>
    /// Returns -1 when the list is null or no contact has that Skype name; otherwise the first
    /// match in the current sorted order.
    /// </summary>
    public int GetContactIndexByName(string skypeName)
    {
      return _allContacts == null ? -1 : _allContacts.FindIndex(c => c.SkypeName == skypeName);
    }

    public int GetRecentContactIndexByName(string skypeName)
    {
      return _recentContacts.FindIndex(c => c.SkypeName == skypeName);
    }

    public IContact GetRecentContact(int contactIndex)
    {
      if (CanGetContact(contactIndex, _recentContacts))
      {
        var contact = _recentContacts[contactIndex];
        UpdateContactStatus(contact);
        return contact;
      }
      return null;
    }

    /// <summary>
    /// An invalid index or a recent entry without a Skype name yields an empty list rather than a
    /// wrapper call.
    /// </summary>
    public List<string> GetRecentConversationParticipants(int contactIndex)
    {
      var recentContact = GetRecentContact(contactIndex);
      if (recentContact == null || String.IsNullOrEmpty(recentContact.SkypeName))
        return new List<string>();

      return _skypeWrapper.GetRecentParticipants(recentContact.SkypeName);
    }

    /// <summary>
    /// Only starts the search; results arrive later through SearchFinishedHandler, which fills the
    /// found list and raises SearchFinished.
    /// </summary>
    public void SearchContacts(string email, string phone, string skypename, string fullname)
    {
      _skypeWrapper.SearchContacts(email, phone, skypename, fullname);
    }

    public void ClearFoundContacts()
    {
      _foundContacts.Clear();
    }

    /// <summary>
    /// Empties every list and the picture cache; because _allContacts becomes empty, the next
    /// LoggedIn event reloads everything.
    /// </summary>
    public void ClearCache()
    {
      _allContacts.Clear();
      _recentContacts.Clear();
      _foundContacts.Clear();
      _pictureManager.ClearCache();
      _authorizationRequests.Clear();
    }

    public int GetAuthRequestsCount()
    {
      return _authorizationRequests.Count;
    }

    public IContact GetAuthRequest(int contactIndex)
    {
      return CanGetContact(contactIndex, _authorizationRequests) ? _authorizationRequests[contactIndex] : null;
    }

    /// <summary>
    /// The accept, reject and block methods ignore an invalid index, and after the wrapper call
    /// reload the request list, so indexes shift for the next call.
    /// </summary>
    public void AcceptAuthRequest(int contactIndex)
    {
      if (CanGetContact(contactIndex, _authorizationRequests))
      {
        _skypeWrapper.AcceptAuthRequest(_authorizationRequests[contactIndex].SkypeName);
        ReloadAuthRequests();
      }
    }

    public void RejectAuthRequest(int contactIndex)
    {
      if (CanGetContact(contactIndex, _authorizationRequests))
      {
        _skypeWrapper.RejectAuthRequest(_authorizationRequests[contactIndex].SkypeName);
        ReloadAuthRequests();
      }
    }

    public void BlockAuthRequest(int contactIndex)
    {
      if (CanGetContact(contactIndex, _authorizationRequests))
      {
        _skypeWrapper.BlockAuthRequest(_authorizationRequests[contactIndex].SkypeName);
        ReloadAuthRequests();
      }
    }

    /// <summary>
    /// Starts from an existing conversation name and adds the participants; with no participants
    /// the given name is returned unchanged, even if it is null or empty.
    /// </summary>
    public string CreateMultiChatWith(string contact, List<string> participants)
    {
      
      if (participants == null || participants.Count == 0)
      {
        return contact;
      }
      // Example: an empty name with participants [a, b, c] recurses with "a" and [b, c], giving
      // AddParticipantsToConversation([b, c], "a"); with only [a] the recursion returns "a".
      if (String.IsNullOrEmpty(contact))
      {
        // Created with one participant and then added the rest
        return CreateMultiChatWith(participants.First(), participants.Skip(1).ToList());
      }

      return _skypeWrapper.AddParticipantsToConversation(participants, contact);
    }
    #endregion

    #region private methods

    /// <summary>
    /// The found list is replaced before the event fires, so handlers reading GetFoundContact see
    /// the new results.
    /// </summary>
    private void SearchFinishedHandler(object sender, EventArgs e)
    {
      GetFoundContacts();
      EventHelper.Fire(SearchFinished, this, EventArgs.Empty);
    }

    /// <summary>
    /// Pictures are set and the list is sorted in place before it is returned.
    /// </summary>
    private List<IContact> GetAllContacts()
    {
      var allfriends = _skypeWrapper.GetAllFriends();
      SetContactPicture(allfriends);
      SortContactList(allfriends);
      return allfriends;
    }

    /// <summary>
    /// Display names are adjusted before pictures are attached; this depends on _allContacts
    /// already holding the friends list.
    /// </summary>
    private List<IContact> GetAllRecentContacts()
    {
      var recentContacts = _skypeWrapper.GetRecentContacts();
      AdjustRecentDisplayNames(recentContacts);
      SetContactPicture(recentContacts);
      return recentContacts;
    }

    private List<IContact> GetAllAuthRequests()
    {
      var authRequests = _skypeWrapper.GetAuthorizationRequests();
      SetContactPicture(authRequests);
      return authRequests;
    }

    private void GetFoundContacts()
    {
      _foundContacts = _skypeWrapper.GetFoundContacts();
    }

    public int GetFoundContactsCount()
    {
      return _foundContacts.Count();
    }

    public void SendAuthRequest(string skypeName, string message)
    {
      _skypeWrapper.SendAuthRequest(skypeName, message);
    }

    /// <summary>
    /// The block goes ahead only when the wrapper reports at most two recent participants for that
    /// name; otherwise the call does nothing.
    /// </summary>
    public void BlockContact(string contactSkypeName)
    {
      if (_skypeWrapper.GetRecentParticipants(contactSkypeName).Count <= 2)
      {
        _skypeWrapper.BlockContact(contactSkypeName);
      }
    }

    public void UnblockContact(string contactSkypeName)
    {
      _skypeWrapper.UnblockContact(contactSkypeName);
    }

    /// <summary>
    /// Same participant-count condition as BlockContact: removal is skipped when more than two
    /// participants are reported.
    /// </summary>
    public void RemoveContact(string contactSkypeName)
    {
      if (_skypeWrapper.GetRecentParticipants(contactSkypeName).Count <= 2)
      {
        _skypeWrapper.RemoveContact(contactSkypeName);
      }
    }

    /// <summary>
    /// Overwrites the Picture of every entry with the path the picture manager gives for its Skype
    /// name.
    /// </summary>
    private void SetContactPicture(List<IContact> contactList)
    {
      contactList.ForEach(f => f.Picture = _pictureManager.GetPicturePath(f.SkypeName));
    }

    /// <summary>
    /// Reorders the passed list in place (Clear then AddRange), so the caller's reference sees the
    /// new order; any status greater than Offline counts as online, so [Bob offline, Ann online,
    /// Cid online] becomes [Ann, Cid, Bob].
    /// </summary>
    private void SortContactList(List<IContact> contacts)
    {
      // sort by online first, then by offline and sort by names alphabetically in each group
      var onlineContacts = contacts.Where(c => c.OnlineStatus > EngineOnlineStatus.Offline).ToList();
      onlineContacts.Sort((a, b) => a.FullName.CompareTo(b.FullName));
      var offlineContacts = contacts.Where(c => c.OnlineStatus <= EngineOnlineStatus.Offline).ToList();
      offlineContacts.Sort((a, b) => a.FullName.CompareTo(b.FullName));

      contacts.Clear();
      contacts.AddRange(onlineContacts);
      contacts.AddRange(offlineContacts);
    }

    /// <summary>
    /// Bounds check shared by all index readers: with three entries, indexes 0 to 2 pass and 3 or
    /// -1 fail; a null list also fails.
    /// </summary>
    private bool CanGetContact(int contactIndex, ICollection contactList)
    {
      return contactList != null && contactIndex >= 0 && contactList.Count > contactIndex;
    }

    /// <summary>
    /// Updates the status in both lists where the name is present, but only the full list is
    /// re-sorted; the recent list keeps its order.
    /// </summary>
    private void ContactOnlineStatusChanged(object sender, SkypeParameterizedEventArgs<EngineOnlineStatus> e)
    {
      var contact = _allContacts.Where(c => c.SkypeName == e.SkypeName).FirstOrDefault();
      if (contact != null)
      {
        contact.OnlineStatus = e.Value;
      }
      var recentContact = _recentContacts.Where(c => c.SkypeName == e.SkypeName).FirstOrDefault();
      if (recentContact != null)
      {
        recentContact.OnlineStatus = e.Value;
      }

      SortContactList(_allContacts);
      EventHelper.Fire(ContactStateChanged, this, EventArgs.Empty);
    }

    /// <summary>
    /// Only the full contact list is updated; a name not found there raises no event.
    /// </summary>
    private void ContactStatusMessageChanged(object sender, SkypeParameterizedEventArgs<string> e)
    {
      var contact = _allContacts.Where(c => c.SkypeName == e.SkypeName).FirstOrDefault();
      if (contact == null)
        return;

      contact.StatusMessage = e.Value;
      EventHelper.Fire(ContactStateChanged, this, EventArgs.Empty);
    }

    private void MessageReceived(object sender, ParameterizedEventArgs<ISkypeMessage> e)
    {
      UpdateRecentList(e.Value.Receiver);
    }

    private void MessageSending(object sender, ParameterizedEventArgs<ISkypeMessage> e)
    {
      UpdateRecentList(e.Value.Receiver);
    }

    private void OutgoingCallPlaced(object sender, ParameterizedEventArgs<ISkypeCallInt> e)
    {
      UpdateRecentList(e.Value.PartnerSkypeName);
    }

    private void IncomingCallReceived(object sender, ParameterizedEventArgs<ISkypeCallInt> e)
    {
      UpdateRecentList(e.Value.PartnerSkypeName);
    }

    /// <summary>
    /// Moves the named contact to the front of the recent list and always raises RecentListUpdated,
    /// even when nothing changed.
    /// </summary>
    private void UpdateRecentList(string receiverName)
    {
      var recentListIndex = _recentContacts.FindIndex(c => c.SkypeName == receiverName);

      // Not yet recent: a copy is built from the friend list or fetched from the wrapper, and
      // inserted at the front if either finds it.
      if (recentListIndex == -1)
      {
        // Search in AllContacts
        var recentFriend = FindReceiverInContactList(receiverName);
        if (recentFriend != null)
          _recentContacts.Insert(0, recentFriend);
      }

      // An index of 0 is already at the front and -1 was handled above, so only positive indexes
      // need moving.
      if (recentListIndex > 0)
      {
        PutRecentElementOnTop(recentListIndex);
      }
      EventHelper.Fire(RecentListUpdated, this, EventArgs.Empty);
    }

    /// <summary>
    /// Builds a new SkypeContact from the friend entry instead of reusing it, so later edits to the
    /// recent entry, such as a topic change, do not alter the friend list; LastUpdated is not
    /// copied.
    /// </summary>
    private IContact FindReceiverInContactList(string receiverName)
    {
      IContact recentFriend =
        (from c in _allContacts
         where c.SkypeName == receiverName
         select new SkypeContact
                 {
                   FullName = c.FullName,
                   OnlineStatus = c.OnlineStatus,
                   Picture = c.Picture,
                   SkypeName = c.SkypeName,
                   StatusMessage = c.StatusMessage
                 }).FirstOrDefault();

      // Names not in the friend list, such as group conversations, are asked from the wrapper; the
      // result may still be null.
      if (recentFriend == null)
      {
        recentFriend = _skypeWrapper.GetRecentContactBySkypeName(receiverName);
      }

      // Keeps a picture already set and only fills an empty one.
      if (recentFriend != null && String.IsNullOrEmpty(recentFriend.Picture))
      {
        recentFriend.Picture = _pictureManager.GetPicturePath(recentFriend.SkypeName);
      }

      return recentFriend;
    }

    /// <summary>
    /// Shifts the preceding entries down one slot and puts the chosen one first: [A, B, C, D] with
    /// index 2 becomes [C, A, B, D].
    /// </summary>
    private void PutRecentElementOnTop(int recentIndex)
    {
      IContact temp = _recentContacts[recentIndex];
      for (int i = recentIndex; i > 0; i--)
      {
        _recentContacts[i] = _recentContacts[i - 1];
      }
      _recentContacts[0] = temp;
    }

    /// <summary>
    /// Loads and announces all lists only when the full list is empty, so a later login with
    /// contacts still cached does not reload.
    /// </summary>
    private void UserLoggedIn(object sender, EventArgs e)
    {
      if (_allContacts.Count == 0)
      {
        FillContactList();
        EventHelper.Fire(ContactStateChanged, this, EventArgs.Empty);
        EventHelper.Fire(RecentListUpdated, this, EventArgs.Empty);
        EventHelper.Fire(AuthListUpdated, this, EventArgs.Empty);
      }
    }

    private void NewAuthRequestHandler(object sender, EventArgs e)
    {
      ReloadAuthRequests();
      EventHelper.Fire(AuthRequestReceived, this, EventArgs.Empty);
    }

    /// <summary>
    /// Replaces the list with a fresh load from the wrapper and raises AuthListUpdated; used by the
    /// new-request handler and the accept, reject and block methods.
    /// </summary>
    private void ReloadAuthRequests()
    {
      _authorizationRequests.Clear();
      _authorizationRequests = GetAllAuthRequests();
      EventHelper.Fire(AuthListUpdated, this, EventArgs.Empty);
    }

    /// <summary>
    /// Rebuilds the whole recent list from the wrapper, discarding the front-of-list moves made by
    /// UpdateRecentList.
    /// </summary>
    private void ConversationListUpdatedHandler(object sender, EventArgs e)
    {
      _recentContacts.Clear();
      _recentContacts = GetAllRecentContacts();
      EventHelper.Fire(RecentListUpdated, this, EventArgs.Empty);
    }

    /// <summary>
    /// Converts the wrapper's contact into a SkypeContact, appends it and re-sorts so its index
    /// follows the online-then-name order; a null value is ignored.
    /// </summary>
    private void ContactAddedHandler(object sender, ParameterizedEventArgs<DranoVo.IContact> parameterizedEventArgs)
    {
      var newContact = parameterizedEventArgs.Value;
      if (newContact != null)
      {
        var contact = new SkypeContact
        {
          FullName = newContact.DisplayName,
          OnlineStatus = newContact.OnlineStatus.ToEngineOnlineStatus(),
          Picture = _pictureManager.GetPicturePath(newContact.SkypeName),
          SkypeName = newContact.SkypeName,
          StatusMessage = newContact.MoodMessage
        };
        _allContacts.Add(contact);
        SortContactList(_allContacts);
        EventHelper.Fire(ContactStateChanged, this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Removes only the first entry with that name and raises the event only when one was found.
    /// </summary>
    private void ContactRemovedHandler(object sender, ParameterizedEventArgs<string> e)
    {
      var contactIndex = _allContacts.FindIndex(c => c.SkypeName == e.Value);
      if (contactIndex >= 0)
      {
        _allContacts.RemoveAt(contactIndex);
        EventHelper.Fire(ContactStateChanged, this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Stores the conversation topic in the recent entry's StatusMessage; names not in the recent
    /// list are ignored.
    /// </summary>
    private void ConversationTopicChangedHandler(object sender, SkypeParameterizedEventArgs<string> e)
    {
      var conversation = _recentContacts.Where(c => c.SkypeName == e.SkypeName).FirstOrDefault();
      if (conversation == null)
        return;

      conversation.StatusMessage = e.Value;
      EventHelper.Fire(RecentTopicChanged, this, EventArgs.Empty);
    }

    /// <summary>
    /// Replaces only the full list; recent and authorization lists are left as they are.
    /// </summary>
    private void FriendListSyncHandler(object sender, EventArgs e)
    {
      _allContacts = GetAllContacts();
      EventHelper.Fire(ContactStateChanged, this, EventArgs.Empty);
    }

    /// <summary>
    /// Treats FullName as a comma-separated list of Skype names and replaces each one found in
    /// _allContacts with that friend's full name: "alice,bob" with alice known as "Alice A" and bob
    /// unknown becomes "Alice A, bob".
    /// </summary>
    private void AdjustRecentDisplayNames(IEnumerable<IContact> recentList)
    {
      foreach (var contact in recentList)
      {
        var sn = contact.FullName.Split(',');
        var names = sn.Select(r => _allContacts.Where(c => c.SkypeName == r).Select(c => c.FullName).FirstOrDefault() ?? r);
        contact.FullName = String.Join(", ", names);
      }
    }
    #endregion
  }
}
