/*
 * Engine state for a device connected with hands-free calling only. Initialize creates and starts
 * a call handler and marks calling Available. UnInitialize marks calling Unavailable, stops the
 * handler and drops it, so call operations depend on Initialize having run first. Sending the
 * outbox only shows a failure notice. SynchronizeInbox is not overridden, so it throws
 * InvalidStateException from the base class.
 */
using LanriNia.Communicator.GSM.BetulaEngine.Configure;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
using LanriNia.Communicator.GSMContracts;
using System.Windows.Forms;

namespace LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates
{
	internal class ConnectedHfpOnlyState : BetulaEngineState
	{
		#region Private Fields

		private const string StateName = "ConnectedHfpOnlyState";

		private BetulaCallHandler _betulaCallHandler;

		#endregion

		#region Properties

		internal override GSMApplicationStateType GsmApplicationStateType
		{
			get { return GSMApplicationStateType.ConnectHfpOnly; }
		}

		#endregion

		#region Constructors

		public ConnectedHfpOnlyState( BetulaApplication application, IGsmProvider gsmProvider )
			: base( application, gsmProvider, StateName )
		{}

		#endregion

		#region Methods

		internal override void AnswerCall( )
		{
			// This relies on the call handler that Initialize creates; UnInitialize sets it back
			// to null.
			_betulaCallHandler.AnswerCall();
		}

		internal override void ConnectToDevice( )
		{
			GsmProvider.Connect();
		}

		internal override void Disconnect( )
		{
			GsmProvider.Disconnect();
		}

		internal override void ForgetAllPairedDevices( )
		{
			// The flag is set before disconnecting, so a Disconnected event with paired devices is
			// not routed to ConnectionLost.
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
			// Both handlers in the using blocks are disposed when the modal dialog closes. The
			// search handler is passed into the dialog and is not disposed here.
			using( var connectToDeviceHandler = new ConnectToDeviceHandler( Application, GsmProvider ) )
			using( var searchForDeviceDialog = new SearchForDeviceDialog( new SearchForDeviceHandler( GsmProvider, Application ), connectToDeviceHandler ) )
			{
				searchForDeviceDialog.ShowDialog( owner );
			}
		}

		internal override void SendOutbox( MessageHandler messageHandler )
		{
            // The message handler is not used at all; the user only gets the failure notice.
            Application.UpdateUserNotificationHandler(Properties.Resources.FailedToSendNoMAPaccess, string.Empty);
		}

		protected override void Initialize( )
		{
			_betulaCallHandler = new BetulaCallHandler( Application, GsmProvider );
			_betulaCallHandler.Initialize();
			_betulaCallHandler.UpdateHfpStatus( true );
		}

		protected override void UnInitialize( )
		{
			// Calling is marked Unavailable while the handler is still subscribed. Uninitalize
			// then clears the call data and detaches.
			_betulaCallHandler.UpdateHfpStatus( false );
			_betulaCallHandler.Uninitalize();
			_betulaCallHandler = null;
		}

		#endregion
	}
}
