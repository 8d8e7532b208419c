/*
 * Retries the connection to a paired device after an unplanned drop. Initialize creates a stopped
 * timer and starts a TaskExecutor with ReconnectionTimeOut and MaxReconnectionDuration to run
 * Connect through a ReconnectionTask. If the executor raises ExecutionDurationExceeded, the
 * application is sent to DisconnectedPaired. Once the provider is partly or fully connected,
 * retries stop and the timer is armed. When it fires, or when a MAP connection fails, the provider
 * is disconnected on purpose. UnInitialize stops both, and Dispose releases both.
 */
using LanriNia.Communicator.GSM.BetulaEngine.Configure;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
using LanriNia.Communicator.GSMContracts;
using System;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Threading.Timer;

namespace LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates
{
	internal class ConnectionLostState : BetulaEngineState
	{
		/// <summary>
		/// 10 minutes
		/// </summary>
		private const long MaxReconnectionDuration = 1000 * 60 * 10;

		/// <summary>
		/// 5 sec
		/// </summary>
		private const long ReconnectionTimeOut = 1000 * 5;

		private const string StateName = "ConnectionLostState";

		/// <summary>
		/// Created stopped in Initialize. It is armed only once Connect finds the provider partly
		/// or fully connected.
		/// </summary>
		private Timer _connectionTimeOutTimer;
		/// <summary>
		/// When true, Connect returns without doing anything and clears the flag, so the first run
		/// after Initialize makes no attempt.
		/// </summary>
		private bool _ignorFirstCall;
		private TaskExecutor _taskExecutor;

		#region Properties

		internal override GSMApplicationStateType GsmApplicationStateType
		{
			get { return GSMApplicationStateType.ConnectionLost; }
		}

		#endregion

		#region Constructors

		public ConnectionLostState( BetulaApplication application, IGsmProvider gsmProvider )
			: base( application, gsmProvider, StateName )
		{}

		#endregion

		#region Methods

		/// <summary>
		/// Overridden as a no-op, so a connect request during retries neither acts nor throws.
		/// </summary>
		internal override void ConnectToDevice( )
		{}

		internal override void Disconnect( )
		{
			GsmProvider.Disconnect();
		}

		internal override void ForgetAllPairedDevices( )
		{
			Application.UpdateLogHandler( "ConnectionLostState.ForgetAllPairedDevices", "ForgetAllPairedDevices" );

			// The timer and the retries are stopped first, so neither can reconnect or disconnect
			// again after this intended disconnect.
			_connectionTimeOutTimer.Change( Timeout.Infinite, Timeout.Infinite );
			_taskExecutor.Stop();

			Application.DisconnectedOnPurpose = true;
			GsmProvider.Disconnect();
		}

		internal override void SearchForDevice( IWin32Window owner )
		{
			using( var connectToDeviceHandler = new ConnectToDeviceHandler( Application, GsmProvider ) )
			using( var searchForDeviceDialog =
				new SearchForDeviceDialog( new SearchForDeviceHandler( GsmProvider, Application ),
										   connectToDeviceHandler ) )
			{
				searchForDeviceDialog.ShowDialog( owner );
			}
		}

		protected override void Initialize( )
		{
			// Reset on each Initialize, so every entry into this state skips one Connect run.
			_ignorFirstCall = true;
			GsmProvider.MapConnectFailed += OnMapConnectionFailed;
			// Passing Timeout.Infinite for both the due time and the period creates the timer
			// without starting it.
			_connectionTimeOutTimer = new Timer( ConnectionTimedOut, null, Timeout.Infinite, Timeout.Infinite );
			_taskExecutor = new TaskExecutor( new ReconnectionTask(
				                                 Connect ) );
			_taskExecutor.ExecutionDurationExceeded += ReconnectionIsOverHandler;
			_taskExecutor.Start( ReconnectionTimeOut, MaxReconnectionDuration );
		}

		protected override void UnInitialize( )
		{
			GsmProvider.MapConnectFailed -= OnMapConnectionFailed;
			_connectionTimeOutTimer.Change( Timeout.Infinite, Timeout.Infinite );
			_taskExecutor.Stop();
			_taskExecutor.Dispose();
		}

		protected override void Dispose( bool disposing )
		{
			// Each field is nulled after disposal, so a second Dispose skips it.
			if( disposing )
			{
				if( _connectionTimeOutTimer != null )
				{
					_connectionTimeOutTimer.Dispose();
					_connectionTimeOutTimer = null;
				}
				if( _taskExecutor != null )
				{
					_taskExecutor.Dispose();
					_taskExecutor = null;
				}
			}
			base.Dispose( disposing );
		}

		private void Connect( )
		{
			if( _ignorFirstCall == true )
			{
				_ignorFirstCall = false;
				return;
			}

			// Each attempt clears the flag, so a later Disconnected event with paired devices
			// leads back to ConnectionLost.
			Application.DisconnectedOnPurpose = false;

			// When there is no connection at all, the provider is asked to connect and the next
			// executor run checks again.
			if( GsmProvider.IsPartlyOrFullyConnected == false )
			{
				GsmProvider.Connect();
				return;
			}
			// The 60000 ms period is set as well, but ConnectionTimedOut stops the timer on its
			// first run, so it fires once.
			_taskExecutor.Stop();
			_connectionTimeOutTimer.Change( 60 * 1000, 60 * 1000 ); // wait for 60 seconds then disconnect if state is not changed to connected
		}

		private void ConnectionTimedOut( object state )
		{
			// Stopping the timer first keeps the periodic timer from firing again during the
			// disconnect.
			_connectionTimeOutTimer.Change( Timeout.Infinite, Timeout.Infinite );
			// Marking the disconnect as intended sends the resulting Disconnected event to
			// DisconnectedPaired or DisconnectedNotPaired rather than back to ConnectionLost.
			Application.DisconnectedOnPurpose = true;
			GsmProvider.Disconnect();
		}

		private void OnMapConnectionFailed( object sender, ParameterizedEventArgs<int> e )
		{
			// A failed MAP connection ends the attempt the same way as the 60-second timeout.
			_connectionTimeOutTimer.Change( Timeout.Infinite, Timeout.Infinite );
			Application.DisconnectedOnPurpose = true;
			GsmProvider.Disconnect();
		}

		private void ReconnectionIsOverHandler( object sender, EventArgs e )
		{
			Application.UpdateLogHandler( "ConnectionLostState.ReconnectionIsOverHandler", "ReconnectionIsOverHandler" );

			// Retries stop here; the application state is then set directly rather than through a
			// Disconnected event.
			_taskExecutor.Stop();
			Application.DisconnectedOnPurpose = true;
			// last attempt for showing disconnection screen anyway, It might show the disconnection screen late, but showing disconnection screen is better than having stuck in disconnection lost state.
			Application.ChangeApplicationState( GSMApplicationStateType.DisconnectedPaired );
		}

		#endregion
	}
}
