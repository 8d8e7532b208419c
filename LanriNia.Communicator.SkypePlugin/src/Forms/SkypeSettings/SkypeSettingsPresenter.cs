/*
 * Sits between the settings form and the Skype document: it stores the user name and encrypted
 * password in the plugin settings, starts log-in and log-out on the document, and re-raises the
 * document's login-state changes and the internet monitor's connect and disconnect events as its
 * own events. A log-in saves and forwards the credentials first, then either asks the document to
 * log in or, when offline, raises a failed result itself, so the form gets every login outcome
 * through OnLoginResult.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypePlugin.Properties;
using LanriNia.Communicator.SkypePlugin.Utilities;
using LanriNia.Communicator.Utilities.DotNet;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.Forms.SkypeSettings
{
    internal class SkypeSettingsPresenter
    {
        private readonly SkypeDocument _skypeDocument;
        private readonly InternetConnectionMonitor _internetConnectionMonitor;

        public event EventHandler<LoginStateEventArgs> OnLoginResult;
        public event EventHandler ConnectionStateChanged;

        public SkypeSettingsPresenter(SkypeDocument skypeDocument,
                                      InternetConnectionMonitor internetConnectionMonitor)
        {
            _skypeDocument = skypeDocument;
            _internetConnectionMonitor = internetConnectionMonitor;

            // Both monitor events map to the same argument-less ConnectionStateChanged, so a
            // handler calls IsConnectedToInternet to learn which way the connection went.
            _skypeDocument.LoginStateChanged += (s, e) => EventHelper.Fire(OnLoginResult, this, e);
            _internetConnectionMonitor.Connected += (s, e) => EventHelper.Fire(ConnectionStateChanged, this, EventArgs.Empty);
            _internetConnectionMonitor.Disconnected += (s, e) => EventHelper.Fire(ConnectionStateChanged, this, EventArgs.Empty);
        }

        public bool IsLoggedIn
        {
            get { return _skypeDocument.LoginState == LoginStateEnum.LoggedIn; }
        }
        
        public LoginStateEnum LoginState
        {
            get { return _skypeDocument.LoginState; }
        }

        public bool IsPremium
        {
            get { return _skypeDocument.DisplayDocument.Application.IsPremium; }
        }

        public bool HasCredentials()
        {
            // Checks the stored, still-encrypted password, so it needs no decryption; the empty
            // strings left by DeleteCredentials make this false.
            return (!string.IsNullOrEmpty(SkypePluginSettings.Default.CurrentSkypeUserName) &&
                    !string.IsNullOrEmpty(SkypePluginSettings.Default.CurrentSkypeUserPwd));
        }

        public KeyValuePair<string, string> GetCredentials()
        {
            var userName = SkypePluginSettings.Default.CurrentSkypeUserName;
            // Decrypt turns a null or empty stored value into an empty string, so the password
            // returned here is never null.
            var password = SkypePluginSettings.Default.CurrentSkypeUserPwd.Decrypt();

            return new KeyValuePair<string, string>(userName, password);
        }

        public void LogIn(string userName, string password)
        {
            // Credentials are saved before the connectivity check, so they persist even when no
            // log-in can start below; only the stored copy is encrypted, and the document receives
            // the clear password.
            SetCredentials(userName, password.Encrypt());
            _skypeDocument.OnCredentialsChanged(userName, password);
            if (IsConnectedToInternet())
            {
                _skypeDocument.LogIn(userName, password);
            }
            else
            {
                // When offline the document is never asked to log in, and this Failed result with
                // the no-connection text goes straight to OnLoginResult.
                var eventArgs = new LoginStateEventArgs(LoginStateEnum.Failed, Resources.NoInternetConnection);
                EventHelper.Fire(OnLoginResult, this, eventArgs);
            }
        }

        public void LogOut()
        {
            _skypeDocument.LogOut();
        }

        public void DeleteCredentials()
        {
            SetCredentials(string.Empty, string.Empty);
        }

        private static void SetCredentials(string userName, string password)
        {
            SkypePluginSettings.Default.CurrentSkypeUserName = userName;
            SkypePluginSettings.Default.CurrentSkypeUserPwd = password;
            SkypePluginSettings.Default.Save();
        }

        public void CreateNewAccount()
        {
            Process.Start(Resources.CreateAccountUrl);
        }

        public void ClearHistory()
        {
            _skypeDocument.ClearHistoryForAllContacts();
        }

        internal bool IsConnectedToInternet()
        {
            return _internetConnectionMonitor.State == ConnectionState.Connected;
        }

        internal string GetCulture()
        {
            return _skypeDocument.DisplayDocument.Application.CultureInfo;
        }
    }
}
