/*
 * Contract for the chat state a plugin's display works against: logging in to one of several
 * networks, the contact list and selected contact, presence status, sending messages, paging and
 * scrolling through conversations, and saving and loading state. The interface does not derive
 * from IDisposable, so a using block will not call Dispose and callers must call it themselves.
 */
using System.Collections.Generic;
using VSCommunicatorLib;

namespace LanriNia.Communicator.ChatPlugin
{
    public interface IChatDocument
    {
        bool HasAnyContactPendingMessage { get; }
        NetworkType CurrentLoggedInNetwork { get; }
        bool IsLoggedIn(NetworkType network);
        NetworkType NetworkForLoggin { get; set; }
        List<NetworkType> SupportedNetworks { get; }
        Dictionary<int, PluginUtilities.Displays.ButtonAttributes> ChangedButtonsAttributes { get; }
        Contact CurrentContact { get; }
        ContactList AllContacts { get; }
        PresenceStatus MyCurrentStatus { get; set; }
        string UserNameForLoggin { get; set; }
        string PasswordForLoggin { get; set; }
        DisplayDocument DisplayDocument { get; set; }
        
        /// <summary>
        /// Write-only: callers can set this flag but cannot read it back through this interface.
        /// </summary>
        bool PendingPopupOK { set; }
        string LastPendingMessage { get; }
        bool SendTextMessageToCurrentContact(string text);
        string PrivateUserName { get; }
        /// <summary>
        /// This overload takes explicit credentials and a network, while the one below takes
        /// neither.
        /// </summary>
        bool LoggIn(string name, string password, NetworkType network, bool allowMessageBox);
        bool LoggIn(bool allowMessageBox);
        void LoggOut();
        void SwitchOff();
        Contact GetContact(int uIIndex);
        void SelectContact(int UIIndex);
        void AddContact(string name);
        /// <summary>
        /// Removal needs the network as well as the name, unlike AddContact, which takes only a
        /// name.
        /// </summary>
        void RemoveContact(string name, NetworkType network);
        void RemoveCurrentContact();
        void Save();
        void Load(string dir, bool updateLoginInfo);
        bool IsSelectedItem(ButtonTypeType desiredButtonTypeIndex, int UIIndex);
        bool SetScrolling(PluginUtilities.Commands.ScrollType scrollType, int customNumber, int uiListSize, ButtonTypeType desiredButtonType);
        ScrollInfo GetScrollInfo(ButtonTypeType desired);
        void SetPrivateNetworkAccount(string userName, string password);
        /// <summary>
        /// Same parameters as GetConversationItem, except that the contact and buttonType arguments
        /// are left out.
        /// </summary>
        MessagePart GetCurrentContactConversationItem(int uIListSize, int uIIndex, string pageName, bool isHeader, bool useDate, DisplayButton button, RunViewTransformationHelper calculator);
        MessagePart GetConversationItem(Contact contact, int uIListSize, int uIIndex, string pageName, bool isHeader, bool useDate, DisplayButton button, RunViewTransformationHelper calculator, ButtonTypeType buttonType);
        void ResetPerSesionPagesInfos();
        void Dispose();
        void ClearCurrentContactTempMessageHistory();
        bool IsLoggingIn { get; }
        string PublicUserName { get; }
        void SetNetworkForLoggin(int uiListIndex); 
        void FireOnSettingsChanged(bool updateLoginInfo);
        void ClearContactList();
        void NotifyOnAllLoaded();
        Contact LatestRecievedContact { get; }
    }
}
