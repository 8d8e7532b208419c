/*
 * Owns a core GSM application object and four handlers (call, signal quality, text message,
 * connection), and wires them together on activation and unwires them on deactivation. Activate
 * sets up logging, then builds or reuses the core application: the Betula engine for ISeries
 * devices, otherwise GSMApplication. It then initializes each handler with that object, connects,
 * and seeds a welcome message. DisplayDocument must be set before Activate, because resolving the
 * settings folder goes through its Application. The folder counts read straight from the core
 * application's message store, which is loaded from and saved to the per-user settings folder.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.GSM;
using LanriNia.Communicator.GSM.BetulaEngine;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.GSMPlugin
{
    public class GSMDocument
    {
        /// <summary>
        /// The trailing backslash lets a file name be appended directly, as SetupLogging does with
        /// the log file name.
        /// </summary>
        private const string SettingsFolder = @"Mobile Phone\";
        private VSCommunicatorLib.DisplayDocument _displayDocument;
        private IGSMApplication _coreApplication;
        private readonly CallHandler _callHandler;
        private readonly SignalQualityHandler _signalQualityHandler;
        private readonly TextMessageHandler _textMessageHandler;
        private readonly ConnectionHandler _connectionHandler;
        /// <summary>
        /// Taken from the display document's application; while it is null, UpdateButtonsHelper
        /// does nothing.
        /// </summary>
        private Tools _tools;


        internal IGSMApplication GsmApplication
        {
            get { return _coreApplication; }
        }

        internal ConnectionHandler ConnectionHandler
        {
            get
            { 
                return _connectionHandler;
            }
        }

        internal TextMessageHandler TextMessageHandler
        {
            get { return _textMessageHandler; }
        }

        internal SignalQualityHandler SignalQualityHandler
        {
            get { return _signalQualityHandler; }
        }

        internal CallHandler CallHandler
        {
            get { return _callHandler; }
        }

        internal string CurrentDeviceName
        {
            get { return _coreApplication.GSMDeviceModel; }
        }

        internal int CurrentComPort
        {
            get
            {
                return Settings.Default.ComPort;
            }
        }

        public int InboxTotalCount
        {
            get { return _coreApplication.MessageStore.Count(FolderType.Inbox); }
        }

        public int InboxUnreadCount
        {
            get { return _coreApplication.MessageStore.InboxUnreadCount(); }
        }

        public int OutboxCount
        {
            get { return _coreApplication.MessageStore.Count(FolderType.Outbox); }
        }

        public int DeletedCount
        {
            get { return _coreApplication.MessageStore.Count(FolderType.Deleted); }
        }

        public int SentCount
        {
            get { return _coreApplication.MessageStore.Count(FolderType.Sent); }
        }

        public int DraftsCount
        {
            get { return _coreApplication.MessageStore.Count(FolderType.Drafts); }
        }

        public List<string> CountriesPhoneNumbers
        {
            get { return ContryCodeCollection.CountriesPhoneNumbers; }
        }

        public DisplayDocument DisplayDocument
        {
            get
            {
                return _displayDocument;
            }
            // Keeps _tools in step with the display document, so clearing the document also clears
            // the tools.
            set
            {
                _displayDocument = value;
                if (_displayDocument != null)
                {
                    _tools = _displayDocument.Application.Tools;
                }
                else
                {
                    _tools = null;
                }
            }
        }

        /// <summary>
        /// The handlers are created once and never replaced; they stay uninitialized until DoInit
        /// hands them the core application.
        /// </summary>
        public GSMDocument()
        {
            _callHandler = new CallHandler();
            _signalQualityHandler = new SignalQualityHandler();
            _textMessageHandler = new TextMessageHandler();
            _connectionHandler = new ConnectionHandler();
        }

        public void _coreApplication_UserNotification(string message, string details)
        {
            // Message and details are separated by one blank line in the box.
            CommunicatorMessageBox.Show(Resources.GSMPluginName, message + Environment.NewLine + Environment.NewLine + details);
        }

        /// <summary>
        /// Core application log items are written only when LoggingIsEnabled accepts their level.
        /// </summary>
        public void _coreApplication_LogEvent(GSMContracts.LogItem item)
        {
            if (LoggingIsEnabled((int)item.LogLevel))
            {
                Logger.Log(item.ToString());
            }
        }

        /// <summary>
        /// SetupLogging runs first because its call to GetSettingsFolder points the settings at the
        /// user folder and applies first-run defaults. Those defaults must be in place before
        /// TelephonyEnabled is read below and before the core application starts raising log
        /// events.
        /// </summary>
        internal void Activate()
        {
            SetupLogging();
            DoInit();
            _coreApplication.Activate();
            _connectionHandler.Activate();
            _coreApplication.UseDialingWhenConnect = Settings.Default.TelephonyEnabled;
            ConnectionHandler.Connect();
            // Runs after the message store was loaded in DoInit, so the inbox count it checks is
            // the real one.
            InsertWelcomeMessage();
        }

        private void SetupLogging()
        {
            string settingsFolder = GetSettingsFolder();
            Logger.FileName = settingsFolder + "GSMPlugin.log";
            if (Settings.Default.LogCommunication)
            {
                Logger.Log("User Logged In - " + DateTime.Now);
            }
        }

        /// <summary>
        /// Saves while the store is still reachable, then removes the event subscriptions that
        /// InitCoreApplication adds, so a later Activate does not subscribe twice. The core
        /// application is not disposed here, so reactivation reuses it.
        /// </summary>
        internal void Deactivate()
        {
            Save();
            _coreApplication.UserNotification -= _coreApplication_UserNotification;

            _connectionHandler.Disconnect();
            _coreApplication.Deactivate();
            _callHandler.Uninitialize();
            _signalQualityHandler.Unsubscribe();
            _textMessageHandler.Unsubscribe();
            _textMessageHandler.Uninitialize();
            _connectionHandler.Unsubscribe();
            _coreApplication.LogEvent -= _coreApplication_LogEvent;
        }

        /// <summary>
        /// After this, the next Activate builds a new core application; until then every member
        /// that reads _coreApplication fails with a null reference.
        /// </summary>
        public void CleanUp()
        {
            if (_coreApplication != null)
            {
                _coreApplication.Dispose();
                _coreApplication = null;
            }
        }

        /// <summary>
        /// Besides returning the path, it redirects Settings.Default to that folder and runs the
        /// first-run check, so calling it has side effects. It is called several times per
        /// activation, but the first-run part acts only once because it clears FirstRun.
        /// </summary>
        public string GetSettingsFolder()
        {
            // The result is the user's settings folder, a backslash, then "Mobile Phone\", ending
            // in a separator.
            string settingsFolder = DisplayDocument.Application.ActiveUser.GetDefaultFolder(UserFolder.Settings) + @"\" + SettingsFolder;
            Settings.Default.SetDirectory(settingsFolder);
            SetupCallingEnabledSetting();
            return settingsFolder;
        }

        private void DoInit()
        {
            InitCoreApplication();
            // The device type is passed so the call and text handlers can adapt to ISeries
            // hardware.
            _callHandler.Initialize(_coreApplication, _displayDocument, GetIsTamarin());
            _signalQualityHandler.Initialize(_coreApplication);
            _textMessageHandler.Initialize(_coreApplication, _displayDocument, GetIsTamarin());
            _connectionHandler.Initialize(_coreApplication, this);
            _coreApplication.LoggingEnabled = Settings.Default.LogCommunication; 
        }

        /// <summary>
        /// Creates the engine only when none exists, yet reapplies the settings path, echo
        /// cancelation, store load and event subscriptions every time. Deactivate removes those
        /// subscriptions, so repeated activation does not stack them.
        /// </summary>
        private void InitCoreApplication()
        {
            if (_coreApplication == null)
            {
                if (GetIsTamarin())
                {
                    _coreApplication = new BetulaApplication();
                }
                else
                {
                    _coreApplication = new GSMApplication(true);
                }
            }
            _coreApplication.SettingsFilePath = GetSettingsFolder();
            _coreApplication.UseEchoCancelation = true;
            _coreApplication.LogEvent += _coreApplication_LogEvent;
            // Loads from the same folder that Save writes to.
            _coreApplication.MessageStore.Load(GetSettingsFolder());
            _coreApplication.UserNotification += _coreApplication_UserNotification; 
        }

        public void Save()
        {
            _coreApplication.MessageStore.Save(GetSettingsFolder());
        }

        public void OnContactesChanged()
        {
            this.TextMessageHandler.OnContactsChanged();
           // Contacts are invalidated so the calling view rebuilds them from the changed data.
           this.CallHandler.CallingContactsDocument.Contacts.Invalidate();
        }

        /// <summary>
        /// The previous port is passed so the connection handler can compare it with the port now
        /// in Settings.
        /// </summary>
        public void OnSettingsDialogClosed(int oldComPort)
        {
            this.CallHandler.SettingsChanged();
            this.ConnectionHandler.SettingsChanged(oldComPort);
            _coreApplication.LoggingEnabled = Settings.Default.LogCommunication; 
        }

        public void OnConnectDeviceSucceded()
        {
            this.TextMessageHandler.OnDeviceConnected();
        }

        public void UpdateButtonsHelper(string buttonTypeId, bool refresh)
        {
            if (_tools != null)
            {
                _tools.ButtonTypeHandler.UpdateButtonsByType(buttonTypeId);
                if (refresh)
                {
                    _tools.Window.Refresh();
                }
            }
        }

        /// <summary>
        /// ISeries devices count as Tamarin; this choice selects the Betula engine in
        /// InitCoreApplication.
        /// </summary>
        public bool GetIsTamarin()
        {
            return Device.Instance.Type == DeviceAccess.DeviceType.ISeries;
        }

        private bool LoggingIsEnabled(int logLevel)
        {
            // With LogCommunication off, nothing is logged. With it on and a LogLevel setting of
            // 2, an item of level 1 is dropped, except on ISeries, where every level passes.
            if ((logLevel >= Settings.Default.LogLevel || GetIsTamarin()) && Settings.Default.LogCommunication) return true;
            return false;
        }

        private void InsertWelcomeMessage()
        {
            // Inserted only into an empty inbox and only once. The flag is saved at once, so an
            // inbox emptied later is not seeded again.
            if (_coreApplication.MessageStore.Count(FolderType.Inbox) == 0 && !Settings.Default.HasInsertedWelcomeMessage)
            {
                _coreApplication.MessageStore.AddMessageToFolder(FolderType.Inbox,
                 Resources.WelcomeMessage, Resources.WelcomeMessageRecipient);
                Settings.Default.HasInsertedWelcomeMessage = true;
                Settings.Default.Save();
            }
        }

        private void SetupCallingEnabledSetting()
        {
            // On the first run only, telephony is switched on for ISeries devices. FirstRun is
            // cleared and saved in every case, so this never repeats.
            if (Settings.Default.FirstRun)
            {
               Settings.Default.FirstRun = false;
                if (GetIsTamarin())
                {
                  Settings.Default.TelephonyEnabled = true;
                }
                Settings.Default.Save();
            }
        }
    }
}
