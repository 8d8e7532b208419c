/*
 * Engine state for the provider's Pairing connection state. No operation is overridden, so any
 * call, connect, disconnect or search request here throws InvalidStateException. Entering or
 * leaving the state only logs its name.
 */
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates
{
	internal class PairingState : BetulaEngineState
	{
		#region Private Fields

		private const string StateName = "PairingState";

		#endregion

		#region Properties

		internal override GSMApplicationStateType GsmApplicationStateType
		{
			get { return GSMApplicationStateType.Pairing; }
		}

		#endregion

		#region Constructors

		public PairingState( BetulaApplication application, IGsmProvider gsmProvider )
			: base( application, gsmProvider, StateName )
		{}

		#endregion
	}
}
