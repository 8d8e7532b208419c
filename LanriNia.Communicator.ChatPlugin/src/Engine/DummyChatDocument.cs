/*
 * Provides an IChatDocument that does nothing: each property returns a constant (false, null,
 * NetworkType.Unnknown or PresenceStatus.Away) and ignores assigned values, and each method
 * returns false or null or returns at once. Code given this document must tolerate null contacts,
 * lists, scroll info and message parts, and every log-in or send attempt reports failure.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.ChatPlugin.Engine
{
    public class DummyChatDocument : IChatDocument
	{
        #region IDocument members

        public bool HasAnyContactPendingMessage
        {
            get { return false; }
        }

        public NetworkType CurrentLoggedInNetwork
        {
            get { return NetworkType.Unnknown; }
        }

        /// <summary>
        /// Setter discards the value, so reading back after a set still gives Unnknown.
        /// </summary>
        public NetworkType NetworkForLoggin
        {
            get
            {
                return NetworkType.Unnknown; 
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Returns null rather than an empty list, so enumerating it without a check throws.
        /// </summary>
        public List<NetworkType> SupportedNetworks
        {
            get
            {
                return null;
            }
        }

        public Dictionary<int, LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes> ChangedButtonsAttributes
        {
            get { return null; }
        }

        public Contact CurrentContact
        {
            get { return null;}
        }

        /// <summary>
        /// Null, not an empty ContactList, so reading Count or enumerating the result throws.
        /// </summary>
        public ContactList AllContacts
        {
            get { return null; }
        }

        public PresenceStatus MyCurrentStatus
        {
            // Fixed at Away; assigning another status has no effect.
            get { return PresenceStatus.Away; }
            set { }
        }

        public string UserNameForLoggin
        {
            get { return null; }
            set { }
        }

        public string PasswordForLoggin
        {
            get { return null; }
            set { }
        }


        public VSCommunicatorLib.DisplayDocument DisplayDocument
        {
            get { return null; }
            set { }
        }

        #endregion
        #region IChatDocument members
        /// <summary>
        /// Write-only property; assignments are ignored.
        /// </summary>
        public bool PendingPopupOK
        {
            set { }
        }

        public string LastPendingMessage
        {
            get { return null; }
        }

        public string PrivateUserName
        {
            get { return null; }
        }

        public bool IsLoggingIn
        {
            get { return false; }
        }

        public string PublicUserName
        {
            get { return null; }
        }

        public Contact LatestRecievedContact
        {
            get { return null; }
        }

        /// <summary>
        /// Reports not logged in for every network.
        /// </summary>
        public bool IsLoggedIn(NetworkType network)
		{
			return false;
		}

		public bool SendTextMessageToCurrentContact(string text)
		{
			return false;
		}

		/// <summary>
		/// Credentials and network are ignored and the attempt always fails; no message box is
		/// shown even when allowMessageBox is true.
		/// </summary>
		public bool LoggIn(string name, string password, NetworkType network, bool allowMessageBox)
		{
			return false;
		}

        public bool LoggIn(bool allowMessageBox)
        {
            return false;
        }

        public void LoggOut()
        {
        }

        public void SwitchOff()
        {
        }

        /// <summary>
        /// Returns null for every index, in range or not.
        /// </summary>
        public Contact GetContact(int uIIndex)
        {
            return null;
        }

        public void SelectContact(int UIIndex)
        {
        }

        public void AddContact(string name)
        {
        }

        public void RemoveContact(string name, NetworkType network)
        {
        }

        public void RemoveCurrentContact()
        {
        }

		/// <summary>
		/// Save and Load persist nothing; Load ignores both the directory and updateLoginInfo.
		/// </summary>
		public void Save()
		{
		}

		public void Load(string dir, bool updateLoginInfo)
		{
		}

		public bool IsSelectedItem(ButtonTypeType desiredButtonTypeIndex, int UIIndex)
		{
			return false;
		}

		/// <summary>
		/// Always false and tracks no position, unlike ScrollMenager.SetScrolling, which stores
		/// scroll state per button type.
		/// </summary>
		public bool SetScrolling(ScrollType scrollType, int customNumber, int uiListSize, ButtonTypeType desiredButtonType)
		{
            return false;
		}

        /// <summary>
        /// Null for every button type, so callers cannot read a scroll position from this document.
        /// </summary>
        public ScrollInfo GetScrollInfo(ButtonTypeType desired)
        {
            return null;
        }

        public void SetPrivateNetworkAccount(string userName, string password)
        {
            
        }

        /// <summary>
        /// Both conversation lookups return null for any contact, index or page.
        /// </summary>
        public MessagePart GetCurrentContactConversationItem(int uIListSize, int uIIndex, string pageName, bool isHeader, bool useDate, DisplayButton button, RunViewTransformationHelper calculator)
        {
            return null;
        }

        public MessagePart GetConversationItem(Contact contact, int uIListSize, int uIIndex, string pageName, bool isHeader, bool useDate, DisplayButton button, RunViewTransformationHelper calculator , ButtonTypeType buttonType)
        {
            return null;
        }

        public void ResetPerSesionPagesInfos()
        {    
        }

        /// <summary>
        /// Holds no resources, so Dispose has nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        public void ClearCurrentContactTempMessageHistory()
        {
        }

        public void SetNetworkForLoggin(int uiListIndex)
        {
        }

        public void FireOnSettingsChanged(bool updateLoginInfo)
        {
        }

        public void ClearContactList()
        {
        }

        public void NotifyOnAllLoaded()
        {
        }

        #endregion
    }
}
