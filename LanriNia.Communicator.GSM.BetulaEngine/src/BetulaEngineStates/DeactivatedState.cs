/*
 * Engine state that BetulaEngineStateHandler selects when Bluetooth is unavailable. Every
 * operation is overridden to do nothing, so calls made in this state neither act nor throw
 * InvalidStateException.
 */
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSMContracts;
using System.Windows.Forms;

namespace LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates
{
	internal class DeactivatedState : BetulaEngineState
	{
		#region Private Fields

		private const string StateName = "DeactivatedState";

		#endregion

		#region Properties

		internal override GSMApplicationStateType GsmApplicationStateType
		{
			get { return GSMApplicationStateType.Deactivated; }
		}

		#endregion

		public DeactivatedState( BetulaApplication application, IGsmProvider gsmProvider )
			: base( application, gsmProvider, StateName )
		{}

		#region Methods

		internal override void AnswerCall( )
		{}

		internal override void ConnectToDevice( )
		{}

		internal override void Disconnect( )
		{}

		internal override void ForgetAllPairedDevices( )
		{}

		internal override void HangUp( )
		{}

		internal override void InitializeBetula( )
		{}

		internal override void PlaceCall( string phoneNumber )
		{}

		internal override void SearchForDevice( IWin32Window owner )
		{}

		internal override void SendOutbox( MessageHandler messageHandler )
		{}

		internal override int SynchronizeInbox( )
		{
			// -1 sets this state apart from ConnectedState, which returns 0.
			return -1;
		}

		#endregion
	}
}
