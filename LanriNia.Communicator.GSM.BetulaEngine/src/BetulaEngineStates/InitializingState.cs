/*
 * Engine state for the provider's Initializing connection state. It overrides no operation, so
 * every call, connect, disconnect, search or sync request here throws InvalidStateException from
 * the base class.
 */
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates
{
	internal class InitializingState : BetulaEngineState
	{
		#region Private Fields

		private const string StateName = "InitializingState";

		#endregion

		#region Properties

		internal override GSMApplicationStateType GsmApplicationStateType
		{
			get { return GSMApplicationStateType.Initializing; }
		}

		#endregion

		public InitializingState( BetulaApplication application, IGsmProvider gsmProvider )
			: base( application, gsmProvider, StateName )
		{}
	}
}
