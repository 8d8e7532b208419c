/*
 * Turns provider connection-status events into application state changes. Initialize subscribes to
 * ConnectionStatusChanged and UnInitialize unsubscribes. Every event first goes through a
 * Bluetooth availability check: when Bluetooth is unavailable the application goes to Deactivated,
 * and otherwise the provider's connection state is mapped to a GSMApplicationStateType. A
 * Disconnected event is resolved further using the paired-device count and the application's
 * DisconnectedOnPurpose and UnpairAfterDisconnect flags.
 */
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates
{
	internal class BetulaEngineStateHandler
	{
		#region Private Fields

		private readonly IBetulaApplication _application;
		private readonly IBlueTooth _blueTooth;
		private readonly IGsmProvider _gsmProvider;

		#endregion

		#region Constructors

		public BetulaEngineStateHandler( IBetulaApplication betulaApplication, IGsmProvider gsmProvider, IBlueTooth bluetoothHandler )
		{
			_application = betulaApplication;
			_gsmProvider = gsmProvider;
			_blueTooth = bluetoothHandler;
		}

		#endregion

		#region Public Methods

		public void Initialize( )
		{
			_gsmProvider.ConnectionStatusChanged += UpdateApplicationStatus;
		}

		public void UnInitialize( )
		{
			_gsmProvider.ConnectionStatusChanged -= UpdateApplicationStatus;
		}

		#endregion

		#region Private Methods

		private void UpdateApplicationStateBtEnabled( ConnectionStateEventArgs connectionStateEventArgs )
		{
			// Connection states not listed in this switch leave the application state unchanged.
			switch( connectionStateEventArgs.State )
			{
				case ConnectionState.Initializing:
					_application.ChangeApplicationState( GSMApplicationStateType.Initializing );
					break;
				case ConnectionState.Pairing:
					_application.ChangeApplicationState( GSMApplicationStateType.Pairing );
					break;
				case ConnectionState.Searching:
					_application.ChangeApplicationState( GSMApplicationStateType.Searching );
					break;
				case ConnectionState.Connected:
					_application.ChangeApplicationState( GSMApplicationStateType.Connected );
					break;
				case ConnectionState.ConnectedHfpOnly:
					_application.ChangeApplicationState( GSMApplicationStateType.ConnectHfpOnly );
					break;
				case ConnectionState.Disconnected:
					UpdateApplicationStateDisconnected();
					break;
			}
		}

		private void UpdateApplicationStateDisconnected( )
		{
			// Signal quality is reported as 0 on every disconnect, before the target state is
			// chosen.
			_application.UpdateSignalQualityChangedHandler( 0 );
			// A drop that was not intended, with a paired device, goes to ConnectionLost to retry.
			// Any other drop goes to DisconnectedPaired, or to DisconnectedNotPaired when no device remains
			// paired.
			if( _gsmProvider.PairedDevicesCount > 0 && _application.DisconnectedOnPurpose == false )
			{
				_application.ChangeApplicationState( GSMApplicationStateType.ConnectionLost );
				return;
			}

			if( _application.UnpairAfterDisconnect == true && _gsmProvider.PairedDevicesCount > 0 )
			{
				// Unpairing comes before the count check below, so a completed unpair leads to
				// DisconnectedNotPaired.
				_gsmProvider.ForgetAllPairedDevices();
			}

			// The unpair request is cleared on every disconnect that reaches this point, even when
			// no device was paired, so it does not carry over to a later disconnect.
			_application.UnpairAfterDisconnect = false;

			// Example: one paired device, DisconnectedOnPurpose true and UnpairAfterDisconnect
			// false. The device stays paired, so the state becomes DisconnectedPaired.
			if( _gsmProvider.PairedDevicesCount > 0 )
			{
				_application.ChangeApplicationState( GSMApplicationStateType.DisconnectedPaired );
			}
			else
			{
				_application.ChangeApplicationState( GSMApplicationStateType.DisconnectedNotPaired );
			}
		}

		private void UpdateApplicationStatus( object sender, ConnectionStateEventArgs connectionStateEventArgs )
		{
			// Bluetooth availability takes precedence over the reported connection state: with
			// Bluetooth unavailable, every event yields Deactivated.
			if( _blueTooth.IsAvailable != true )
			{
				_application.ChangeApplicationState( GSMApplicationStateType.Deactivated );
			}
			else
			{
				UpdateApplicationStateBtEnabled( connectionStateEventArgs );
			}
		}

		#endregion
	}
}
