/*
 * Serves as the searching state. Only Disconnect is overridden among the operations. Between
 * Initialize and UnInitialize it listens for failed message-access connects and sends each one
 * through that same Disconnect path.
 */
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates
{
	/// <summary>
	/// On a failed message-access connect, this state disconnects as intended, so the drop is not
	/// handled as a lost connection.
	/// </summary>
	internal class SearchForDeviceState : BetulaEngineState
	{
		#region Private Fields

		private const string StateName = "SearchForDeviceState";

		#endregion

		#region Properties

		internal override GSMApplicationStateType GsmApplicationStateType
		{
			get { return GSMApplicationStateType.Searching; }
		}

		#endregion

		#region Constructors

		public SearchForDeviceState( BetulaApplication application, IGsmProvider gsmProvider )
			: base( application, gsmProvider, StateName )
		{}

		#endregion

		#region Methods

		internal override void Disconnect( )
		{
			Application.UpdateLogHandler( "SearchForDeviceState.Disconnect", "Disconnect" );

			// Setting the flag before the provider disconnects makes the disconnect handler choose
			// DisconnectedPaired or DisconnectedNotPaired instead of ConnectionLost, even when a
			// paired device remains.
			Application.DisconnectedOnPurpose = true;
			GsmProvider.Disconnect();
		}

		protected override void Initialize( )
		{
			GsmProvider.MapConnectFailed += OnMapConnectionFailed;
		}

		protected override void UnInitialize( )
		{
			// Removing the handler here stops a later failure from disconnecting after this state
			// has been left.
			GsmProvider.MapConnectFailed -= OnMapConnectionFailed;
		}

		private void OnMapConnectionFailed( object sender, ParameterizedEventArgs<int> e )
		{
			Disconnect();
		}

		#endregion
	}
}
