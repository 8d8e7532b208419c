/*
 * Wraps an IGSMApplication so that its device and application state events become one
 * ConnectionStatus value plus this class's own DeviceStateChanged and ApplicationStateChanged
 * events. Initialize must run first, since it stores the core application and document that every
 * other member uses. Unsubscribe detaches both handlers and drops the document. SettingsChanged
 * compares the previous port and telephony setting with the saved settings and chooses whether to
 * connect, disconnect or reconnect.
 */
using System.Windows.Forms;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin
{
	internal class ConnectionHandler
	{
		internal delegate void DeviceStateChangedEventHandler(GSMDeviceStateType newState, object details);
		internal event DeviceStateChangedEventHandler DeviceStateChanged;
		internal delegate void ApplicationStateChangedEventHandler(GSMApplicationStateType newState);
		internal event ApplicationStateChangedEventHandler ApplicationStateChanged;
		private ConnectionStatus _connectionStatus;
		private IGSMApplication _coreApplication;
		private GSMDeviceStateType _deviceState;
		private GSMDocument _gsmDocument;
		public void Initialize(IGSMApplication coreApplication, GSMDocument gsmDocument)
		{
			_coreApplication = coreApplication;
			// The handlers are attached as new delegate instances, and Unsubscribe can still
			// remove them because C# delegates compare equal by target and method.
			_coreApplication.DeviceStateChanged += new DeviceStateChangeHandler(GsmDeviceStateChange);
			_coreApplication.StateChange += new GSMApplicationStateChangeHandler(CoreApplicationStateChange);
			_gsmDocument = gsmDocument;
		}
		public void Unsubscribe()
		{
			_coreApplication.DeviceStateChanged -= new DeviceStateChangeHandler(GsmDeviceStateChange);
			_coreApplication.StateChange -= new GSMApplicationStateChangeHandler(CoreApplicationStateChange);
			_gsmDocument = null;
		}
		public ConnectionStatus ConnectionStatus
		{
			get { return _connectionStatus; }
		}
		/// <summary>
		/// Transitions are handled before the status is recomputed, so on a transition
		/// DeviceStateChanged fires twice: first with null details while ConnectionStatus still
		/// holds the old value, then at the end with the real details.
		/// </summary>
		private void GsmDeviceStateChange(GSMDeviceStateType newState, DeviceConnectedTransition transition, bool idle, object details)
		{
			_deviceState = newState;

			if (transition == DeviceConnectedTransition.ConnectedToDisconnected) {
				OnConnectionLost(newState);
			}

			if (transition == DeviceConnectedTransition.DisconnectedToConnected) {
				OnConnectDeviceSucceded(newState);
			}

			// Chooses the status in priority order: idle gives Ready; otherwise an attached device
			// gives Busy; otherwise an application in Connected state gives Disconnected; anything
			// else gives Deactivated.
			if (idle) {
				_connectionStatus = ConnectionStatus.Ready;
			} else if (_coreApplication.GSMDeviceConnected) {
				_connectionStatus = ConnectionStatus.Busy;
			} else if (_coreApplication.ApplicationState == GSMApplicationStateType.Connected) {
				_connectionStatus = ConnectionStatus.Disconnected;
			} else {
				_connectionStatus = ConnectionStatus.Deactivated;
			}

			if (DeviceStateChanged != null) {
				DeviceStateChanged.Invoke(newState, details);
			}
		}

		/// <summary>
		/// The document is notified after subscribers, so their handlers run before the document's
		/// success handling.
		/// </summary>
		private void OnConnectDeviceSucceded(GSMDeviceStateType newState) {
			if (DeviceStateChanged != null) {
				DeviceStateChanged.Invoke(newState, null);
			}

			_gsmDocument.OnConnectDeviceSucceded();
		}

		private void OnConnectionLost(GSMDeviceStateType newState) {
			if (DeviceStateChanged != null) {
				DeviceStateChanged.Invoke(newState, null);
			}
		}

		private void CoreApplicationStateChange(GSMApplicationStateType newState)
		{
			// Connected maps to Disconnected rather than Ready, because Ready is set only from an
			// idle device report. States not listed leave the status unchanged.
			switch (newState) {
				case GSMApplicationStateType.Connected:
					_connectionStatus = ConnectionStatus.Disconnected;
					break;
				case GSMApplicationStateType.Deactivated:
					_connectionStatus = ConnectionStatus.Deactivated;
					break;
				case GSMApplicationStateType.Connecting:
					_connectionStatus = ConnectionStatus.Disconnected;
					break;
				case GSMApplicationStateType.Disconnecting:
				case GSMApplicationStateType.ConnectionLost:
					_connectionStatus = ConnectionStatus.Disconnected;
					break;
				case GSMApplicationStateType.Pairing:
				case GSMApplicationStateType.Initializing:
					_connectionStatus = ConnectionStatus.Deactivated;
					break;
			}

			if (ApplicationStateChanged != null) {
				ApplicationStateChanged.Invoke(newState);
			}
		}

		/// <summary>
		/// Only raises the event and does not change ConnectionStatus; when GetIsTamarin returns
		/// true, nothing happens.
		/// </summary>
		public void Activate()
		{
			bool isTamarin = _gsmDocument.GetIsTamarin();
			if (!isTamarin) {
				// Like the other raise sites, this checks for subscribers first, so nothing is
				// raised when nobody has subscribed to ApplicationStateChanged.
				if (ApplicationStateChanged != null) {
					ApplicationStateChanged.Invoke(GSMApplicationStateType.Connected);
				}
			}
		}

		public void SettingsChanged(int oldComPort)
		{
			// Read before it is overwritten on the next line, so the last branch can tell whether
			// the telephony setting was toggled.
			bool oldUseDialingWhenConnect = _coreApplication.UseDialingWhenConnect;
			_coreApplication.UseDialingWhenConnect = Settings.Default.TelephonyEnabled;
			// With port 3 changed to 5, this reconnects; with 0 changed to 4, it connects; with
			// any port changed to 0, it disconnects. If the port is unchanged, it connects when
			// CanConnect holds, or reconnects when only telephony changed and the port is
			// non-zero.
			if (oldComPort != Settings.Default.ComPort) {
				if (Settings.Default.ComPort == 0) {
					Disconnect();
				} else {
					if (Settings.Default.ComPort != oldComPort && oldComPort != 0) {
						Reconnect();
					} else {
						Connect();
					}
				}
			} else if (CanConnect()) {
				Connect();
			} else if (oldUseDialingWhenConnect != Settings.Default.TelephonyEnabled && Settings.Default.ComPort != 0) {
				Reconnect();
			}
		}

		/// <summary>
		/// All three conditions must hold: no device attached, the application in Connected state,
		/// and the last reported device state PortNotOpened.
		/// </summary>
		private bool CanConnect()
		{
			return !_coreApplication.GSMDeviceConnected && _coreApplication.ApplicationState == GSMApplicationStateType.Connected && _deviceState == GSMDeviceStateType.PortNotOpened;
		}

		public int SearchForDevices(IWin32Window owner)
		{
			return _coreApplication.SearchForDevice(owner);
		}

		/// <summary>
		/// Always uses the saved ComPort setting, not a value passed by the caller, so settings
		/// must be saved before this is called.
		/// </summary>
		public void Connect()
		{
			this._coreApplication.Connect(Settings.Default.ComPort);
		}

		public void Disconnect()
		{
			this._coreApplication.Disconnect();
		}

		public void Reconnect()
		{
			this._coreApplication.ReConnect(Settings.Default.ComPort);
		}
	}
}
