/*
 * Engine state in which InitializeBetula is the only allowed operation. Every other operation
 * throws InvalidStateException from the base class, and entering or leaving the state only logs
 * its name.
 */
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates
{
	internal class NotInitializedState : BetulaEngineState
	{
		#region Private Fields

		private const string StateName = "NotInitializedState";

		#endregion

		#region Properties

		internal override GSMApplicationStateType GsmApplicationStateType
		{
			get { return GSMApplicationStateType.NotInitialized; }
		}

		#endregion

		public NotInitializedState( BetulaApplication application, IGsmProvider gsmProvider )
			: base( application, gsmProvider, StateName )
		{}

		#region Methods

		internal override void InitializeBetula( )
		{
			// The settings path is passed through Utils.GetShortSettingsFilePath before the
			// provider receives it.
			GsmProvider.InitializeBetula( Utils.GetShortSettingsFilePath( Application.SettingsFilePath ) );
		}

		#endregion
	}
}
