/*
 * Engine state for a fully connected device. Like the hands-free-only state, it owns a call
 * handler between Initialize and UnInitialize, routes call actions through it and opens the device
 * search dialog on request. Unlike that state, it can send the outbox, except to a device that
 * Utils.CheckIsIphone matches, where it shows a notice instead. SynchronizeInbox returns 0.
 * ConnectToDevice is not overridden and throws InvalidStateException.
 */
using LanriNia.Communicator.GSM.BetulaEngine.Configure;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
using LanriNia.Communicator.GSMContracts;
using System.Windows.Forms;
using LanriNia.Communicator.GSM.BetulaEngine.Properties;

namespace LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates
{
	internal class ConnectedState : BetulaEngineState
	{
		#region Private Fields

		private const string StateName = "ConnectedState";

		private BetulaCallHandler _betulaCallHandler;

		#endregion

		#region Properties

		internal override GSMApplicationStateType GsmApplicationStateType
		{
			get { return GSMApplicationStateType.Connected; }
		}

		#endregion

		#region Constructors

		public ConnectedState( BetulaApplication application, IGsmProvider gsmProvider )
			: base( application, gsmProvider, StateName )
		{}

		#endregion

		#region Methods

		internal override void AnswerCall( )
		{
			_betulaCallHandler.AnswerCall();
		}

		internal override void Disconnect( )
		{
			GsmProvider.Disconnect();
			// The entry is logged after the provider call, so it is written only if Disconnect
			// returns without throwing.
			Application.UpdateLogHandler( "ConnectedState.Disconnect", "Disconnect" );
		}

		internal override void ForgetAllPairedDevices( )
		{
			Application.UpdateLogHandler( "ConnectedState.ForgetAllPairedDevices", "ForgetAllPairedDevices" );

			// Marking the disconnect as intended keeps the resulting Disconnected event out of
			// ConnectionLost.
			Application.DisconnectedOnPurpose = true;
			Application.Disconnect();
		}

		internal override void HangUp( )
		{
			_betulaCallHandler.HangUp();
		}

		internal override void PlaceCall( string phoneNumber )
		{
			_betulaCallHandler.PlaceCall( phoneNumber );
		}

		internal override void SearchForDevice( IWin32Window owner )
		{
			using( var connectToDeviceHandler = new ConnectToDeviceHandler( Application, GsmProvider ) )
			using( var searchForDeviceDialog = new SearchForDeviceDialog( new SearchForDeviceHandler( GsmProvider, Application ), connectToDeviceHandler ) )
			{
				searchForDeviceDialog.ShowDialog( owner );
			}
		}

		internal override void SendOutbox( MessageHandler messageHandler )
		{
			// A null handler sends nothing and shows no notice.
			if( messageHandler == null )
				return;

			// The paired device name decides the path: a name matched by CheckIsIphone gets the
			// iPhoneSendSMSinfo notice, and any other name sends the pending messages.
			if( Utils.CheckIsIphone( GsmProvider.GetPairedDeviceName() ) )
				Application.UpdateUserNotificationHandler(Resources.iPhoneSendSMSinfo, string.Empty);
			else
				messageHandler.SendOutboxMessages();
		}

		internal override int SynchronizeInbox( )
		{
			// Always returns 0 without contacting the device.
			return 0;
		}

		protected override void Initialize( )
		{
			_betulaCallHandler = new BetulaCallHandler( Application, GsmProvider );
			_betulaCallHandler.Initialize();
			// This runs after the provider's first status update, so it can overwrite the dial
			// state that update set with Available.
			_betulaCallHandler.UpdateHfpStatus( true );
		}

		protected override void UnInitialize( )
		{
			_betulaCallHandler.UpdateHfpStatus( false );
			_betulaCallHandler.Uninitalize();
			_betulaCallHandler = null;
		}

		#endregion
	}
}
